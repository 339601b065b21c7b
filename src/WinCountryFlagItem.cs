/*
 * Shows one flag cell. Init stores the country, loads its flag sprite and shows the highlight if
 * it is the player's current flag. Invoke_Click reports the country id through onCallback.
 * RestHight shows the highlight only when the given id matches this cell's country.
 */
using UnityEngine;


public class WinCountryFlagItem : MonoBehaviour
{
    [SerializeField]
    public UISprite hightSp;

    [SerializeField]
    public UISprite CountyFlag;
    Country _data;
    public int Id;
    public Callback<int> onCallback;
    public void Init(Country vdata)
    {
        if (vdata != null)
        {
            _data = vdata;
            Id = _data.id;

            CountyFlag.atlas = UITools.UpdateAtlas(vdata.flge); 
            CountyFlag.spriteName = vdata.flge;

            int countryId = GameProData.Inst().player.me.CountryFlagId;
            hightSp.gameObject.SetActive(countryId == vdata.id ? true : false);
        }
    }

    public void Invoke_Click()
    {
        if (onCallback != null)
        {
            onCallback(_data.id);
        }
    }

    public void RestHight(int Id)
    {
        hightSp.gameObject.SetActive(Id == _data.id ? true : false);

    }
}
