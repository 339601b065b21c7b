/// <summary>
/// The project's popup list: NGUI's UIPopupList with its items, value and onChange, as the windows
/// use it.
/// </summary>
public class UIPopupList_ND : UIPopupList
{
}
