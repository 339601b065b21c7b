// Replaces Photon PUN: the [PunRPC] attribute that marks the methods an RPC may call.
public class PunRPC : System.Attribute
{
}
