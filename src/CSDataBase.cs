/*
 * Base record holding a custom type, base id and sort time.
 */
using UnityEngine;

public class CSDataBase
{
    public CUSTOMTYPE type;
    public int BaseId;
    public int sortTime;

}
