/*
 * Produces simulated samples between MinVal and MaxVal, either uniformly random or along a sine
 * wave advanced one step per read. Setting DataInterval, SinePeriod or Mode reruns
 * ComputeSimulation, which derives the sine step from interval and period. Reading Value consumes
 * the next sample.
 */
using System;

namespace Taltezo.Apps.MRC.MRCLibrary.Receivers
{
    #region SampleGenerator

    class SampleGenerator
    {
        public enum NumberSystem
        {
            Rad,
            Deg,
            Ms,
            Misc
        }
        public SampleGenerator(SimMode newMode = SimMode.Random, NumberSystem numSystem = NumberSystem.Deg, int interval = 1000)
        {
            _mode = newMode;
            MaxVal = 1.0;
            _interval = interval;
            NumSystem = numSystem;
            ComputeSimulation();
        }

        public double Value
        {
            // Every read advances the sine index, so two reads return two successive samples.
            get { return GetNextSample(); }
        }

        public NumberSystem NumSystem { get; set; }

        public int DataInterval
        {
            get { return _interval; }
            set
            {
                _interval = value;
                ComputeSimulation();
            }
        }

        public double MinVal { get; set; }
        public double MaxVal { get; set; }

        private double _sinePeriod = 10.0;
        public double SinePeriod
        {
            get { return _sinePeriod; }
            set
            {
                _sinePeriod = value;
                ComputeSimulation();
            }
        }

        private readonly Random _rnd = new Random();

        public enum SimMode { Sine, Random };

        public SimMode Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                ComputeSimulation();
            }
        }
        private int _interval;
        private double _angleStep;
        private double _sineOffset;
        /// <summary>
        /// Offset in radians, turned into a starting sample index; needs _angleStep, so it only takes
        /// effect in Sine mode after ComputeSimulation has run.
        /// </summary>
        public double SineOffset
        {
            get { return _sineOffset; }
            set
            {
                _sineOffset = value;
                // The cast truncates: with a step of 2π/10, an offset of 1.0 gives 1.59, so index
                // 1.
                _sampleIndex = (int)(_sineOffset / _angleStep);
            }
        }
        private int _samplesPerPeriod;
        private int _sampleIndex;

        private SimMode _mode;

        private void ComputeSimulation()
        {
            switch (_mode)
            {
                case SimMode.Sine:
                    var secs = _interval / 1000.0;
                    // A 1000 ms interval and a 10 s period give 10 samples per period. The period
                    // must round to at least one sample, or the modulo in GetNextSample divides by
                    // zero.
                    _samplesPerPeriod = (int)Math.Round(_sinePeriod / secs);
                    _angleStep = 2.0 * Math.PI / _samplesPerPeriod;
                    // Recomputing the index restarts the wave at SineOffset whenever interval,
                    // period or mode changes.
                    _sampleIndex = (int)(_sineOffset / _angleStep);
                    break;
            }
        }

        /// <summary>
        /// The modulo keeps the sine argument within one period, so _sampleIndex can keep growing.
        /// </summary>
        public double GetNextSample()
        {
            double sample = 0.0;
            switch (_mode)
            {
                case SimMode.Sine:
                    var amp = (MaxVal - MinVal) * 0.5;
                    // With limits 0 and 1 and four samples per period, indices 0 to 3 give 0.5, 1,
                    // 0.5 and 0.
                    sample = MinVal + amp + Math.Sin(_angleStep * (_sampleIndex % _samplesPerPeriod)) * amp;
                    _sampleIndex++;
                    break;
                case SimMode.Random:
                    // NextDouble lies in [0, 1), so the result lies in [MinVal, MaxVal) when
                    // MaxVal exceeds MinVal.
                    sample = MinVal + (_rnd.NextDouble() * (MaxVal - MinVal));
                    break;
            }
            return sample;
        }
    }

    #endregion SampleGenerator
}
