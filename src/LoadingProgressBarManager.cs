/*
 * Draws a segmented loading bar. Start places one inactive copy of itemPrefab every 20 units
 * across the screen width, and SetProgress turns segments on from left to right as progress grows.
 * Segments are only ever switched on, so lowering the progress leaves the bar unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadingProgressBarManager : MonoBehaviour {
    public GameObject itemPrefab;
    private int max;
    private List<GameObject> list;
    private int weith = 20;
    private int last = 0;
    void Start()
    {
        // On a screen 1080 pixels wide this gives 1080 / 20 = 54 segments.
        max = Screen.width / weith;
        list = new List<GameObject>();
        for (int i = 0; i < max; i++)
        {
            GameObject obj = (GameObject)GameObject.Instantiate(itemPrefab);
            obj.transform.parent = this.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(i * weith, 0, 0);
            obj.SetActive(false);
            list.Add(obj);
        }
    }
    void Update()
    {

    }

    /// <summary>
    /// ˢ½ø¶È
    /// </summary>
    /// <param name="vProgress"></param>
    public void SetProgress(float vProgress)//vProgress ·¶Î§0µ½1
    {
        // With 54 segments, a vProgress of 0.5 gives 27 and switches on indices 0 to 26. last
        // records where the next call resumes.
        int current = (int)(max * vProgress);
        while (last < current)
        {
            // The bounds check stops indexing past the list when vProgress is above 1.
            if (list.Count > last)
                list[last].SetActive(true);
            last++;
        }
    }
}
