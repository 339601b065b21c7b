/*
 * Drops a CharacterController each frame, and each time it lands, records its height into one
 * colour channel of one texture pixel, then moves it 2 units down to probe the next layer. The
 * first three landings fill red, green and blue in that order. Once the object falls to y ≤ -20,
 * the pixel is written and Finish is set, which stops Update. Init must run before Update because
 * it sets _tex, _self and _cha.
 */
using UnityEngine;


public class MapHandleItem : MonoBehaviour {

    public bool Finish;//完成标记
    public bool IsSave;//保存
    public int PixelX;
    public int PixelY;
    public int MinHeight = 0;

    private Texture2D _tex;
    private int _level;
    private Color _col;
    private float _prePos;
    private float _curPos;
    private Transform _self;
    private int _frame = 0;
    
    private CharacterController _cha;

	public void Init (int x,int y,Texture2D tex) {
        Finish = false;
        IsSave = false;
        PixelX = x;
        PixelY = y;
        _tex = tex;
        _col = new Color(255,255,255);
        _level = 1;
        _self = this.transform;
        _frame = 0;
        _cha = GetComponent<CharacterController>();

    }

    public void DrawWhite()
    {
        _col = Color.white;
        _tex.SetPixel(PixelX,PixelY,_col);
        _tex.Apply();
        Finish = true;
    }


    void Update () {
        if (Finish)
        {
            return;
        }

        _frame++;
        _cha.SimpleMove(Vector3.down * Time.deltaTime * 5);

        if (_cha.isGrounded)
        {
            Draw();
            // Moving the object 2 units down puts it below the surface it just hit, so it can fall
            // on to the next one.
            _self.position -= Vector3.up * 2.0f;
            _level++;
        }

        if (_self.position.y <= -20)
        {
            _tex.SetPixel(PixelX, PixelY, _col);
            _tex.Apply();
            Finish = true;
        }
    }


    void Draw()
    {
        if (_level == 1)
        {
            if (_self.position.y - 1.0f < MinHeight)
            {
                _col.r = 0;
            }else{
                // The height is taken 1 unit below the object and offset by |MinHeight|: with
                // MinHeight -10 and y 20, (19 + 10) / 63.75 ≈ 0.455.
                _col.r = (_self.position.y - 1.0f + Mathf.Abs(MinHeight)) / 63.75f;
            }

        }
        else if (_level == 2)
        {
            if (_self.position.y - 1.0f < MinHeight)
            {
                _col.g = 0;
            }
            else
            {
                _col.g = (_self.position.y - 1.0f + Mathf.Abs(MinHeight)) / 63.75f;
            }
        }
        else if (_level == 3)
        {
            if (_self.position.y - 1.0f < MinHeight)
            {
                _col.b = 0;
            }
            else
            {
                _col.b = (_self.position.y - 1.0f + Mathf.Abs(MinHeight)) / 63.75f;
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {

    }
}
