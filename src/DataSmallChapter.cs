/*
 * Player progress for one small chapter, stored by id in DataPvePlotManager.
 */
using UnityEngine;

public class DataSmallChapter
{
    public int id;
    public int star;
    public string mapStr;
    public int score;
    public int overNum;

}
