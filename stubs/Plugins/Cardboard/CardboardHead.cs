// Stand-in for the Google Cardboard SDK: CardboardHead, the head-tracking component; no headset here, so it moves nothing.
using UnityEngine;

public class CardboardHead : MonoBehaviour
{
}
