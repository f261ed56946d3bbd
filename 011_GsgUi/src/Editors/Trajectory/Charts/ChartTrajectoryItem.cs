/*
 * An immutable record that pairs a WaypointModel with the title, color and line width it is shown
 * with. These match the values AddSeries takes.
 */
using System.Drawing;
using WelleVia.Editors.Trajectory.GoogleMaps;

namespace GsgUi.Editors.Trajectory.Charts
{
    public class ChartTrajectoryItem
    {
        private readonly WaypointModel model;
        private readonly string title;
        private readonly Color color;
        private readonly int width;

        public WaypointModel Model
        {
            get { return model; }
        }

        public string Title
        {
            get { return title; }
        }

        public Color Color
        {
            get { return color; }
        }

        public int Width
        {
            get { return width; }
        }

        /// <summary>
        /// The width is 1 unless a caller gives another value. No argument is checked.
        /// </summary>
        public ChartTrajectoryItem(
            WaypointModel model,
            string title,
            Color color,
            int width = 1)
        {
            this.model = model;
            this.title = title;
            this.color = color;
            this.width = width;
        }
    }
}
