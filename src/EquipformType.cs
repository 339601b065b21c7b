using System;
[Serializable]
public enum EquipformType
{
    /// <summary>
    /// None is 100, so the forms 0 to 2 index from zero.
    /// </summary>
    None = 100,
    Form1 = 0,
    Form2 = 1,
    Form3 = 2,
    Initial
}
