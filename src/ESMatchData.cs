/*
 * Plain data holder for one match entry, with no behaviour.
 */
using UnityEngine;

public class ESMatchData {
    public int id;
    public int quality;
    public int time;
    public string name;
    public int stickVal;
}
