/*
 * One dot of the loading spinner: it runs twice round the circle from the top, slow at the top and
 * fast at the bottom, fully opaque while it runs; then it fades out (Opacity 0) until Reset.
 */
using System;
using System.Drawing;

namespace Valnetor.PCsKeeper.Controls
{
    internal class LoadingDot
    {
        private readonly PointF _center;
        private readonly float _radius;
        private double _angle;

        public LoadingDot(PointF circleCenter, float circleRadius)
        {
            _center = circleCenter;
            _radius = circleRadius;
            Reset();
        }

        public int Opacity { get; private set; }

        public PointF Location { get; private set; }

        public void Reset()
        {
            _angle = 0;
            Opacity = 0;
            Place();
        }

        /// <summary>One step of the animation.</summary>
        public void LoadingDotAction()
        {
            if (_angle >= 720)
            {
                Opacity = Math.Max(0, Opacity - 51);
                return;
            }
            Opacity = 255;
            _angle += 4 + 8 * Math.Sin(_angle % 360 * Math.PI / 360);
            Place();
        }

        private void Place()
        {
            double a = (_angle - 90) * Math.PI / 180;
            Location = new PointF(_center.X + _radius * (float)Math.Cos(a), _center.Y + _radius * (float)Math.Sin(a));
        }
    }
}
