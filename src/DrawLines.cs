/*
 * Draws 2D lines with GL after the camera renders. Every line runs from a fixed anchor, centred
 * across the screen and at 80% of its height, to the screen position of each tracked Transform.
 * InitDrawLine supplies the camera, the colour and the targets, then enables drawing. A
 * GUIDE_REMOVE_LINE broadcast drops one Transform from the list, and the listener added in Awake
 * is released in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;

public class DrawLines : MonoBehaviour
{
    public Color col = Color.white;
    public Material mat;
    private Vector3 pos1;
    public List<Transform> _list = new List<Transform>();
    public bool IsReady = false;

    public Camera mCamera = null;

    void Awake()
    {
        mat = Resources.Load("Mesh/line_mat") as Material;
        mat.color = col;
        BroadcastMsg.Instance.AddListener<Transform>(GUIDE_MSG.GUIDE_REMOVE_LINE.ToString(), OnChnageList);
    }

    private void OnChnageList(Transform trans)
    {
        if (trans == null)
        {
            return;
        }
        if (_list.Contains(trans))
            _list.Remove(trans);
    }

    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<Transform>(GUIDE_MSG.GUIDE_REMOVE_LINE.ToString(), OnChnageList);
    }
    public void InitDrawLine(Camera targetCamera, Color lineColor, Vector3 startVector3,List<Transform> list)
    {
        mCamera = targetCamera;

        col = lineColor;
        // Building a new list means later adds or removals on the caller's list do not change what
        // is drawn, and removals here do not touch the caller's list.
        _list = new List<Transform>(list.ToArray());
        IsReady = true;
    }

    /// <summary>
    /// Unity calls OnPostRender only on scripts attached to a camera, so this component must sit on
    /// one.
    /// </summary>
    void OnPostRender()
    {
        if (IsReady)
        {
            GL.PushMatrix();
            //绘制连线
            mat.SetPass(0);
            GL.LoadOrtho();
            GL.Begin(GL.LINES);
            GL.Color(col);

            Vector3 screenPosition = Vector3.zero;
            // Example: on a 1920x1080 screen the anchor is (960, 864).
            pos1 = new Vector3(Screen.width / 2, Screen.height * 0.8f, 0);

            for (int i = 0; i < _list.Count; i++)
            {
                //屏幕坐标
                screenPosition = mCamera.WorldToScreenPoint(_list[i].position);
                // A negative z means the target is behind the camera, so no line is drawn for it.
                if (screenPosition.z < 0)
                {
                    continue;
                }
                // GL.LoadOrtho maps 0..1 onto the screen, so pixel positions are divided by the
                // screen size; the anchor (960, 864) on 1920x1080 becomes (0.5, 0.8).
                GL.Vertex3(pos1.x / Screen.width, pos1.y / Screen.height, 0);
                GL.Vertex3(screenPosition.x / Screen.width, screenPosition.y / Screen.height, 0);
            }

            GL.End();
            GL.PopMatrix();
        }
    }
}
