// Replaces Photon PUN: AuthenticationValues, the custom authentication sent with a connect.
public class AuthenticationValues
{
	public PhotonEnumValue AuthType = CustomAuthenticationType.None;
	public string AuthGetParameters;
	public string UserId;
	public string Token;
}
