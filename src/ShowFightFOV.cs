/*
 * Each frame, once the room controller exists, writes the fight camera's current field of view
 * into the attached TextMesh.
 */
using UnityEngine;
using NewRoom;

public class ShowFightFOV : MonoBehaviour
{
    private TextMesh text;
    private void Awake()
    {
        text = GetComponent<TextMesh>();
    }
    private void Update()
    {
        if (NewRoom.RoomManager.Inst.ctrl != null)
        {
            text.text = "FOV:" + NewRoom.RoomManager.Inst.ctrl.lookat.Camera.fieldOfView;
        }
    }

}
