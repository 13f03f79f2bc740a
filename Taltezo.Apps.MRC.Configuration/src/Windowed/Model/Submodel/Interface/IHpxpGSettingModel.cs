using System;

namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.Submodel.Interface
{
    /// <summary>
    /// HPXP-G2 HIGH PERFORMANCE GRAPHY 2 by FUGRO MODE MANAGEMENT.
    /// </summary>
    [Flags]
    public enum HpXpG2Mode
    {
        /// <summary>
        /// Specifies HPXP-G2 mode off.
        /// </summary>
        Off = 0,

        /// <summary>
        /// Specifies HPXP-G2 mode to use Fugro solution.
        /// </summary>
        /// <remarks>
        /// Default value for HPXP unit is Use Fugro solution.
        /// </remarks>
        UseFugroSolution = 1,

        /// <summary>
        /// Specifies HPXP-G2 mode to use Single frequency mode.
        /// </summary>
        /// <remarks>
        /// Default value for HPXP G2 unit is Single frequency mode.
        /// </remarks>
        SingleFrequencyMode = 2,

        /// <summary>
        /// Specifies HPXP-G2 mode normal mode.
        /// </summary>
        Normal = 3,

        /// <summary>
        /// Specifies HPXP-G2 mode advanced mode.
        /// </summary>
        Advanced = 0xFF
    }

    /// <summary>
    /// HPXP-G2 High Performance GPS GLONASS BEIDOU GALILEO by Fugro HP XP Service Management.
    /// </summary>
    [Flags]
    public enum HpXpG2System
    {
        /// <summary>
        /// Specifies HPXP-G2 system off.
        /// </summary>
        Off = 0,

        /// <summary>
        /// Specifies HPXP-G2 system GPS.
        /// </summary>
        GPS = 1,

        /// <summary>
        /// Specifies HPXP-G2 system GLONASS.
        /// </summary>
        GLO = 2,

        /// <summary>
        /// Specifies HPXP-G2 system GALILEO.
        /// </summary>
        GAL = 4,

        /// <summary>
        /// Specifies HPXP-G2 system BEIDOU.
        /// </summary>
        BDS = 8
    }

    /// <summary>
    /// HPXP-G2 solution mode (Not to be confused with Solution sets) mode usage management.
    /// </summary>
    [Flags]
    public enum HpXpG2SolutionMode
    {
        /// <summary>
        /// Specifies off mode.
        /// </summary>
        Off = 0,

        /// <summary>
        /// Specifies HPXP-G2 solution mode single frequency (L1 or L2).
        /// </summary>
        SingleFrequency = 1,

        /// <summary>
        /// Specifies HPXP-G2 solution mode dual frequency (L1 and L2).
        /// </summary>
        DualFrequency = 2,

        /// <summary>
        /// Specifies HPXP-G2 solution mode filter degraded.
        /// </summary>
        FilterDegraded = 4,

        /// <summary>
        /// Specifies HPXP-G2 solution mode full accuracy.
        /// </summary>
        FullAccuracy = 8,
    }
}
