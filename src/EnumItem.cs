/// <summary>
/// Item subclass, equipment and recharge kinds with explicit values; EnumEquipType and
/// EnumRechargeType name 0 as none, while EItemSubClass leaves 0 unnamed.
/// </summary>
public enum EItemSubClass
{
    Consume = 1,
    Active = 2,
    Else = 3,
    Skin = 4,
    Fight = 5,
    TreasureChests = 6,
    Convert = 7
}

public enum EnumEquipType
{
    none = 0,
    handgun = 1,
    submachineGun = 2,
    rifle = 3,
    shotgun = 4,
    AWP = 5,
    machineGun = 6,
    meleeEquip = 7,
    throwEquip = 8,
    armorEquip = 9
}

public enum EnumRechargeType
{
    none = 0,
    gold = 1,
    diamonds = 2
}
