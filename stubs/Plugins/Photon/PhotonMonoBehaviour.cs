// Replaces Photon PUN: Photon.MonoBehaviour, a MonoBehaviour with the photonView of its GameObject.
namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		private PhotonView pvCache;

		public PhotonView photonView
		{
			get
			{
				if (pvCache == null)
				{
					pvCache = GetComponent<PhotonView>();
				}
				return pvCache;
			}
		}
	}
}
