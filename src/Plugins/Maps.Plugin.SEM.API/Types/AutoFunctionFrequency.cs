namespace Maps.Plugin.SEM.API.Types
{
    /// <summary>
    /// This enum determines how often an auto function is executed during a tile acquisition.
    /// </summary>
    public enum AutoFunctionFrequency
    {
        /// <summary>
        /// As the first member, TileSetStart is also the value of an unassigned field.
        /// </summary>
        TileSetStart, // Used only exactly once after the tile set is loaded. If a suitable action like AcquireReducedAreaImage returns suitable images, the sem api scan.z (autofocus parameter) is considered focus locked and the autofocus tile parameter is set to none.
        TileStart, // Used prior to acquisition of every tile.
    }
}
