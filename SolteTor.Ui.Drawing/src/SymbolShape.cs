namespace SolteTor.Ui.Drawing {

    using System.ComponentModel;

    /// <summary>
    /// The available symbol shapes.
    /// </summary>
    public enum SymbolShape {
        /// <summary>Unknown</summary>
        [Description("Unknown")]        Unknown = 0,
        /// <summary>Point</summary>
        [Description("Point")]          Point = 1,
        /// <summary>Wellhead</summary>
        [Description("Wellhead")]       Wellhead = 2,
        /// <summary>Ship</summary>
        [Description("Ship")]           Ship = 3,
        /// <summary>Rig</summary>
        [Description("Rig")]            Rig = 4,
        /// <summary>Jackup3Leg</summary>
        [Description("Jackup (3 leg)")] Jackup3Leg = 5,
        /// <summary>Jackup4Leg</summary>
        [Description("Jackup (4 leg)")] Jackup4Leg = 6,
        /// <summary>AtoN</summary>
        [Description("AtoN")]           AtoN = 7,
        /// <summary>Buoy</summary>
        [Description("Buoy")]           Buoy = 8,
        /// <summary>Seatrack</summary>
        [Description("Seatrack")]       Seatrack = 9,
        /// <summary>ROV</summary>
        [Description("ROV")]            Rov = 10,
        /// <summary>Transponder</summary>
        [Description("Transponder")]    Transponder = 11,
        /// <summary>Custom</summary>
        [Description("Custom")]         Custom = 12,
        /// <summary>Arrow</summary>
        [Description("Arrow")]          ArrowSymbol = 13,
        /// <summary>Circle</summary>
        [Description("Circle")]         CircleSymbol = 14,
        /// <summary>Diamond</summary>
        [Description("Diamond")]        DiamondSymbol = 15,
        /// <summary>Triangle</summary>
        [Description("Triangle")]       TriangleSymbol = 16,
        /// <summary>Rectangle</summary>
        [Description("Rectangle")]      Rectangle = 17
    }
}
