// Replaces Photon PUN: RaiseEventOptions; the game passes only null, so its events go to the other players and the server.
public class RaiseEventOptions
{
}
