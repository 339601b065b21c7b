using UnityEngine;
public class ResurrectionButtonManager : BaseWin
{	
	private Transform m_tranform;

    public int costNumber;
	//UI Events
	private GameObject NumberLabel;
	
	// Use this for initialization
	void Start ()
    {
		//初始化
		m_tranform = transform;
		// The cost is written only when a NumberLabel child exists.
		NumberLabel = getGameObjForEvent(m_tranform,  "NumberLabel");
        if (NumberLabel)
	        NumberLabel.GetComponent<UILabel>().text = costNumber.ToString();
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
