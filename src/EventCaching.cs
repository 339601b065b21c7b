/// <summary>
/// Byte-sized event caching options; values 8 and 9 are unused, and members 1 to 3 carry Obsolete,
/// so referencing them raises warnings.
/// </summary>
public enum EventCaching : byte
{
   
    DoNotCache = 0,

    [System.Obsolete]
    MergeCache = 1,

    [System.Obsolete]
    ReplaceCache = 2,

    [System.Obsolete]
    RemoveCache = 3,

   
    AddToRoomCache = 4,

   
    AddToRoomCacheGlobal = 5,

   
    RemoveFromRoomCache = 6,

    
    RemoveFromRoomCacheForActorsLeft = 7,

   
    SliceIncreaseIndex = 10,

   
    SliceSetIndex = 11,

  
    SlicePurgeIndex = 12,

 
    SlicePurgeUpToIndex = 13,
}
