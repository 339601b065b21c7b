// The project's marker that hides by distance: a tag over a monster shown only while the player is farther than a distance from it, and gone when the monster dies.
using UnityEngine;
using Fighting;

public class HideByDis : MonoBehaviour
{
    private FightPlayerData _data;
    private Transform _player;
    private float _dis;
    private Vector3 _pos;
    private bool _shown = true;

    public void Init(FightPlayerData data, Transform player, float dis, Vector3 pos)
    {
        _data = data;
        _player = player;
        _dis = dis;
        _pos = pos;
    }

    void Update()
    {
        bool show = _player != null && Vector3.Distance(_player.position, _pos) > _dis;
        if (_data != null && _data.isDead)
        {
            show = false;
        }
        if (show != _shown)
        {
            _shown = show;
            Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i].enabled = show;
            }
        }
    }
}
