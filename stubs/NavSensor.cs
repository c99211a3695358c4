// Stand-in for the HTC Touch Pro navigation sensor (its touch areas and scroll wheel). There is
// no sensor here: PlayTouch and PlayTurn play a touch and a turn on every live sensor, for tests
// and tries.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ComicReader.Sensors
{
    [Flags]
    public enum HTCButtons
    {
        Left = 1,
        Right = 2,
        Action = 4
    }

    public delegate void NavSensorMoveHandler(double rotationsPerSecond, double radialDelta);

    /// <summary>
    /// up is 1 when released and 0 when pressed; where holds the HTCButtons touched.
    /// </summary>
    public delegate void CapacativeToggleHandler(int up, int where);

    public class NavSensor : IDisposable
    {
        private static List<NavSensor> _live = new List<NavSensor>();

        public event NavSensorMoveHandler Rotated;
        public event CapacativeToggleHandler Touched;

        public NavSensor(Control owner)
        {
            Init();
        }

        /// <summary>
        /// Starts receiving touches and turns again.
        /// </summary>
        public void Init()
        {
            if (!_live.Contains(this))
            {
                _live.Add(this);
            }
        }

        public void Dispose()
        {
            _live.Remove(this);
        }

        public static void PlayTouch(int up, HTCButtons where)
        {
            foreach (NavSensor sensor in _live.ToArray())
            {
                if (sensor.Touched != null)
                {
                    sensor.Touched(up, (int)where);
                }
            }
        }

        public static void PlayTurn(double rotationsPerSecond, double radialDelta)
        {
            foreach (NavSensor sensor in _live.ToArray())
            {
                if (sensor.Rotated != null)
                {
                    sensor.Rotated(rotationsPerSecond, radialDelta);
                }
            }
        }
    }
}
