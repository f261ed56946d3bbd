/*
 * Draws one antenna measurement from an AntennaModel as a coloured 3D surface in an OpenGL
 * control, and a frequency combo box chooses which measurement is shown. Model events, marker
 * changes, resizes, mouse drags and combo selection all end in scene.Invalidate, and OnPaint
 * rebuilds the geometry from the selected measurement on every repaint. The pipeline normalizes
 * values to 0..1, maps each (theta, phi, value) sample from spherical to Cartesian coordinates,
 * and draws the result as a triangle strip with a black line strip over it, plus two axes and a
 * translucent marker region. OnLoad must run first, because it sets up the GL state and enables
 * painting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;
using WelleVia.Editors.Antenna;
using GsgUi.Translation;
using TalriTiaAppControls.General;
using OpenTK;

namespace GsgUi.Common
{
    public partial class AntennaView :
        UserControl
    {
        /// <summary>
        /// Set only by OnLoad outside design mode; OnPaint and OnResize return early until then, so
        /// no drawing happens before the GL context is set up.
        /// </summary>
        bool isLoaded = false;

        public AntennaModel Model
        {
            get
            {
                return model;
            }
        }

        /// <summary>
        /// Marker bounds in degrees. While all are zero, each marker fan has a single edge vertex
        /// and the sphere loop never runs, so nothing visible is drawn.
        /// </summary>
        int markerThetaMin = 0;
        int markerThetaMax = 0;
        int markerPhiMin = 0;
        int markerPhiMax = 0;
        /// <summary>
        /// Shrinks normalized radii from 0..1 to 0..0.9, so the surface stays inside the axis
        /// arrows, whose tips reach 1.0.
        /// </summary>
        double normalized_scale = 0.9;
        /// <summary>
        /// Lower clamp for the normalization minimum. Example: data spanning -130..-10 gives
        /// minimum -100 and range 90, so -55 maps to 0.5 and -130 maps to 0.
        /// </summary>
        double minimumAxisValue = -100;
        Point mouseLeftButtonPreviousPosition = new Point();
        AntennaModel model = new AntennaModel();

        /// <summary>
        /// View rotations in degrees, applied in OnPaint and changed by left-button drags.
        /// </summary>
        double rotateX = 0;
        double rotateY = 0;

        /// <summary>
        /// ConnectCurrentModel subscribes to the model built by the field initializer, so a later
        /// SetModel has handlers to remove.
        /// </summary>
        public AntennaView()
        {
            InitializeComponent();
            Localize();
            ConnectCurrentModel();
        }

        private void Localize()
        {
            if (IdeParams.IsDesignMode())
            {
                return;
            }

            lblFrequency.Text = GsgUiTranslation.Frequency();
        }

        /// <summary>
        /// Out-of-range indices are ignored; a valid one changes the selection, which fires
        /// OnSelectedFrequencyChanged and redraws.
        /// </summary>
        public void SetCurrentMeasurement(int index)
        {
            if (index >= 0 && cboxFrequency.Items.Count > index)
            {
                cboxFrequency.SelectedIndex = index;
            }
        }

        public void SetAvailableMeasurementsVisible(bool value)
        {
            lblFrequency.Visible = value;
            cboxFrequency.Visible = value;
        }

        /// <summary>
        /// Values are not checked against each other; if a minimum exceeds its maximum, the marker
        /// loops run zero times and that part of the marker is not drawn.
        /// </summary>
        public void SetMarkerRanges(int thetaMin, int thetaMax, int phiMin, int phiMax)
        {
            markerThetaMin = thetaMin;
            markerThetaMax = thetaMax;
            markerPhiMin = phiMin;
            markerPhiMax = phiMax;
            scene.Invalidate();//Redraw scene
        }

        /// <summary>
        /// The order matters: unsubscribing first stops the old model from triggering redraws, and
        /// OnModelChanged then refills the combo box and repaints.
        /// </summary>
        public void SetModel(AntennaModel model)
        {
            DisconnectCurrentModel();
            this.model = model;
            ConnectCurrentModel();
            OnModelChanged();
        }

        private void ConnectCurrentModel()
        {
            model.ModelChanged += OnModelChanged;
            model.SelectedMeasurementChanged += OnMeasurementChanged;
            model.ItemChanged += OnModelItemChanged;
        }

        private void DisconnectCurrentModel()
        {
            model.ModelChanged -= OnModelChanged;
            model.SelectedMeasurementChanged -= OnMeasurementChanged;
            model.ItemChanged -= OnModelItemChanged;
        }

        private void OnModelChanged()
        {
            UpdateAvailableFrequency();
            scene.Invalidate();//Redraw scene
        }

        private void OnMeasurementChanged()
        {
            scene.Invalidate();//Redraw scene
        }

        /// <summary>
        /// Edits redraw only when they belong to the displayed measurement; the combo index can be
        /// compared directly because UpdateAvailableFrequency adds entries in Measurements order.
        /// </summary>
        private void OnModelItemChanged(int meassurement, int row)
        {
            if (cboxFrequency.SelectedIndex == meassurement)
            {
                scene.Invalidate();
            }
        }

        /// <summary>
        /// One entry per measurement, in the same order, so the combo index doubles as the
        /// Measurements index in ConvertCurrentMeasurementTo3D.
        /// </summary>
        private void UpdateAvailableFrequency()
        {
            List<double> frequences = new List<double>();
            foreach (AntennaModel.Measurement measurement in model.Measurements)
            {
                frequences.Add(measurement.Frequency);
            }
            cboxFrequency.InitializeItems(frequences);
        }

        /// <summary>
        /// Draws a black line along +Y and a blue line along +Z from the origin, each with an
        /// arrowhead; rotating the Y-pointing arrow 90 degrees about X turns it onto +Z.
        /// </summary>
        private void DrawGrid()
        {
            GL.Begin(PrimitiveType.Lines);

            GL.Color3(Color.Black);
            GL.Vertex3(0, 1, 0);
            GL.Vertex3(0, 0, 0);

            GL.Color3(Color.Blue);
            GL.Vertex3(0, 0, 1);
            GL.Vertex3(0, 0, 0);

            GL.End();

            GL.Color3(Color.Black);
            DrawAxisArrow(0, Vector3d.UnitX);
            GL.Color3(Color.Blue);
            DrawAxisArrow(90, Vector3d.UnitX);
        }

        /// <summary>
        /// Builds a thin pyramid tip from y=0.95 to y=1.0 pointing along +Y, rotated by angle about
        /// vector; Push/Pop keeps the rotation from leaking into later drawing.
        /// </summary>
        private void DrawAxisArrow(double angle, Vector3d vector)
        {
            GL.PushMatrix();
            GL.Rotate(angle, vector);
            GL.Begin(PrimitiveType.TriangleStrip);
            GL.Vertex3(0.01, 0.95, -0.01);//near
            GL.Vertex3(0.01, 0.95, 0.01);//up
            GL.Vertex3(0.0, 1.00, 0.00);//top
            GL.Vertex3(-0.01, 0.95, 0.01);//up
            GL.Vertex3(0.0, 1.00, 0.00);//top
            GL.Vertex3(-0.01, 0.95, -0.01);//near
            GL.Vertex3(0.0, 1.00, 0.00);//top
            GL.Vertex3(0.01, 0.95, -0.01);//near
            GL.End();
            GL.PopMatrix();
        }

        /// <summary>
        /// Every band goes into one continuous strip. The colour runs red with radius and green
        /// with its complement, so a point at the full scaled radius 0.9 gets (0.9, 0.1, 0); the
        /// line strip then traces the same vertices in black.
        /// </summary>
        private void DrawPlot()
        {
            List<List<Vector3d>> vectors = ConvertCurrentMeasurementTo3D();

            GL.Begin(PrimitiveType.TriangleStrip);
            GL.Normal3(0, 0, -1);
            foreach (List<Vector3d> vectorsInTheta in vectors)
            {
                foreach (Vector3d vector in vectorsInTheta)
                {
                    GL.Color3(1.0f * vector.Length, 1.0f - 1.0f * vector.Length, 0.0f);
                    GL.Vertex3(vector.X, vector.Y, vector.Z);
                }
            }
            GL.End();

            GL.Begin(PrimitiveType.LineStrip);
            GL.Color3(0, 0, 0);
            foreach (List<Vector3d> vectorsInTheta in vectors)
            {
                foreach (Vector3d vector in vectorsInTheta)
                {
                    GL.Vertex3(vector.X, vector.Y, vector.Z);
                }
            }
            GL.End();
        }

        /// <summary>
        /// Convert data to vectors and prepare for drawing.
        /// </summary>
        private List<List<Vector3d>> ConvertCurrentMeasurementTo3D()
        {
            List<List<Vector3d>> result = new List<List<Vector3d>>();

            // An empty list when nothing is selected or the index is stale, so DrawPlot emits no
            // vertices.
            if (cboxFrequency.SelectedIndex < 0 ||
                cboxFrequency.SelectedIndex >= model.Measurements.Count)
            {
                return result;
            }

            AntennaModel.Measurement measurement = model.Measurements[cboxFrequency.SelectedIndex];
            List<AntennaModel.Item> items = Normalize(measurement);

            // Items are indexed phi-major as pf * ThetaCount + pt. Each band pairs theta rows pt
            // and pt+1 for every phi, then repeats phi 0 (items[pt], items[pt+1]) to close the
            // ring. Example: ThetaCount 3, PhiCount 2 gives band 0 the indices 0,1,3,4,0,1.
            for (int pt = 0; pt < measurement.ThetaCount - 1; ++pt)
            {
                List<Vector3d> vectorsInTheta = new List<Vector3d>();
                for (int pf = 0; pf < measurement.PhiCount; ++pf)
                {
                    vectorsInTheta.Add(NormalizedVectorFrom(items[pf * measurement.ThetaCount + pt]));
                    vectorsInTheta.Add(NormalizedVectorFrom(items[pf * measurement.ThetaCount + pt + 1]));
                }

                vectorsInTheta.Add(NormalizedVectorFrom(items[pt]));
                vectorsInTheta.Add(NormalizedVectorFrom(items[pt + 1]));
                result.Add(vectorsInTheta);
            }

            return result;
        }

        private Vector3d NormalizedVectorFrom(AntennaModel.Item item)
        {
            Vector3d vector = VectorFrom(item.Theta, item.Phi, item.Value);
            vector.X = vector.X * normalized_scale;
            vector.Y = vector.Y * normalized_scale;
            vector.Z = vector.Z * normalized_scale;
            return vector;
        }

        /// <summary>
        /// The constant converts degrees to radians. Theta is measured from +Y, and phi is measured
        /// around Y from +Z with its sign flipped. Example: theta 90, phi 90, radius 1 gives (-1,
        /// 0, 0).
        /// </summary>
        private Vector3d VectorFrom(double theta, double phi, double radius)
        {
            double thetaInRadian = 0.0174532925199432957692369076848861 * theta;
            double phiInRadian = -0.0174532925199432957692369076848861 * phi;

            double x = radius * Math.Sin(thetaInRadian) * Math.Sin(phiInRadian);
            double y = radius * Math.Cos(thetaInRadian);
            double z = radius * Math.Sin(thetaInRadian) * Math.Cos(phiInRadian);

            return new Vector3d(x, y, z);
        }

        private List<AntennaModel.Item> Normalize(AntennaModel.Measurement measurement)
        {
            // If Data is empty both stay 0, and the loop below never runs, so the zero range is
            // never divided by.
            double maximum = 0;
            double minimum = 0;
            GetRange(measurement, ref maximum, ref minimum);

            List<AntennaModel.Item> result = new List<AntennaModel.Item>();
            double range = maximum - minimum;

            foreach (AntennaModel.Item item in measurement.Data)
            {
                double normalized;

                // Values below the clamped minimum become 0; the rest become (value - minimum) /
                // range, so the maximum maps to 1.
                if (item.Value < minimum)
                {
                    normalized = 0;
                }
                else
                {
                    normalized = item.Value - minimum;
                    normalized = normalized / range;
                }

                result.Add(new AntennaModel.Item(item.Theta, item.Phi, normalized));
            }

            return result;
        }

        /// <summary>
        /// Finds the data extremes, then keeps minimum at or above minimumAxisValue and at most
        /// maximum - 1, so the range is at least 1. Example: all values 5 gives minimum 4, so every
        /// point normalizes to 1.
        /// </summary>
        private void GetRange(AntennaModel.Measurement measurement, ref double maximum, ref double minimum)
        {
            if (measurement.Data.Count == 0)
            {
                return;
            }

            maximum = measurement.Data[0].Value;
            minimum = maximum;

            foreach (AntennaModel.Item item in measurement.Data)
            {
                maximum = Math.Max(maximum, item.Value);
                minimum = Math.Min(minimum, item.Value);
            }

            minimum = Math.Max(minimum, minimumAxisValue);
            minimum = Math.Min(minimum, maximum - 1.0);
        }

        private void SetupViewport()
        {
            // Uses a centred square viewport of the smaller side; a 300x200 control gets 200x200
            // at offset (50, 0), so the plot is not stretched.
            int minimum = Math.Min(scene.Width, scene.Height);
            scene.MakeCurrent();
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadIdentity();
            GL.Ortho(0, minimum, 0, minimum, -1, 1);
            GL.Viewport((scene.Width - minimum) / 2, (scene.Height - minimum) / 2, minimum, minimum);
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            if (!isLoaded)
            {
                return;
            }
            scene.MakeCurrent();
            // Depth testing is enabled in OnLoad, so the depth buffer is cleared along with the
            // colour each frame.
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            // Resetting the current matrix before the two rotations keeps them from piling up
            // across repaints.
            GL.LoadIdentity();
            GL.MatrixMode(MatrixMode.Projection);

            GL.Rotate(rotateX, Vector3d.UnitX);
            GL.Rotate(rotateY, Vector3d.UnitY);

            DrawGrid();
            DrawPlot();
            // The marker is drawn last so its blended faces sit over the grid and plot already in
            // the buffers.
            DrawMarker();

            scene.SwapBuffers();
        }

        private void DrawMarker()
        {
            // Additive blending at half alpha tints whatever lies behind the marker blue instead
            // of hiding it; blending is switched off again afterwards.
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.One);
            GL.Enable(EnableCap.Blend);
            GL.Color4(0.0f, 0.2f, 1.0f, 0.5f);

            DrawMarkerSides();
            DrawMarkerSphere();

            GL.Disable(EnableCap.Blend);
        }

        /// <summary>
        /// Four fans from the origin outline the marker region: two at constant phi sweeping theta
        /// and two at constant theta sweeping phi, all in 1-degree steps at radius 0.95.
        /// </summary>
        private void DrawMarkerSides()
        {
            GL.Begin(PrimitiveType.TriangleFan);
            GL.Vertex3(0, 0, 0);
            for (int i = markerThetaMin; i <= markerThetaMax; ++i)
            {
                GL.Vertex3(VectorFrom(i, markerPhiMin, 0.95));
            }
            GL.End();

            GL.Begin(PrimitiveType.TriangleFan);
            GL.Vertex3(0, 0, 0);
            for (int i = markerThetaMin; i <= markerThetaMax; ++i)
            {
                GL.Vertex3(VectorFrom(i, markerPhiMax, 0.95));
            }
            GL.End();

            GL.Begin(PrimitiveType.TriangleFan);
            GL.Vertex3(0, 0, 0);
            for (int i = markerPhiMin; i <= markerPhiMax; ++i)
            {
                GL.Vertex3(VectorFrom(markerThetaMin, i, 0.95));
            }
            GL.End();

            GL.Begin(PrimitiveType.TriangleFan);
            GL.Vertex3(0, 0, 0);
            for (int i = markerPhiMin; i <= markerPhiMax; ++i)
            {
                GL.Vertex3(VectorFrom(markerThetaMax, i, 0.95));
            }
            GL.End();
        }

        private void DrawMarkerSphere()
        {
            // Caps the region with one quad strip per 1-degree theta band, sweeping phi
            // inclusively at the same 0.95 radius.
            for (int i = markerThetaMin; i < markerThetaMax; ++i)
            {
                int next = i + 1;
                GL.Begin(PrimitiveType.QuadStrip);
                for (int j = markerPhiMin; j <= markerPhiMax; ++j)
                {
                    GL.Vertex3(VectorFrom(i, j, 0.95));
                    GL.Vertex3(VectorFrom(next, j, 0.95));
                }
                GL.End();
            }
        }

        private void Light()
        {
            float[] mat_specular = { 0.5f, 0.5f, 0.5f, 0.5f };
            float[] mat_shininess = { 20.0f };
            float[] light_ambient = { 0.3f, 0.3f, 0.3f, 1.0f };
            // The position has w = 1, which makes Light0 a positional light; mat_specular is also
            // reused as its diffuse colour.
            float[] light_position = { 1.0f, 1.0f, 1.0f, 1.0f };

            GL.Material(MaterialFace.Front, MaterialParameter.Specular, mat_specular);
            GL.Material(MaterialFace.Front, MaterialParameter.Shininess, mat_shininess);
            GL.Light(LightName.Light0, LightParameter.Position, light_position);
            GL.Light(LightName.Light0, LightParameter.Ambient, light_ambient);
            GL.Light(LightName.Light0, LightParameter.Diffuse, mat_specular);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // In design mode isLoaded stays false, so paint and resize also skip all GL work.
            if (IdeParams.IsDesignMode())
            {
                return;
            }

            isLoaded = true;
            scene.MakeCurrent();

            GL.ClearColor(SystemColors.Control);
            GL.ShadeModel(ShadingModel.Smooth);
            GL.Enable(EnableCap.Lighting);
            GL.Enable(EnableCap.Light0);
            // ColorMaterial lets the GL.Color calls in the drawing methods set material colour
            // while lighting is on.
            GL.Enable(EnableCap.ColorMaterial);
            GL.Enable(EnableCap.Normalize);
            GL.Enable(EnableCap.DepthTest);
            GL.DepthFunc(DepthFunction.Less);
            SetupViewport();
            Light();
        }

        private void OnResize(object sender, EventArgs e)
        {
            if (!isLoaded)
            {
                return;
            }

            SetupViewport();
            scene.Invalidate();//Redraw scene
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // The drag distance in pixels is used directly as degrees; moving up 10 px adds 10 to
            // rotateX, which is clamped to [-90, 90]. rotateY is pulled back by 360 once it passes
            // plus or minus 360.
            if (e.Button == MouseButtons.Left)
            {
                rotateX += mouseLeftButtonPreviousPosition.Y - e.Location.Y;
                rotateY += mouseLeftButtonPreviousPosition.X - e.Location.X;
                rotateX = Math.Min(90, rotateX);
                rotateX = Math.Max(-90, rotateX);
                if (rotateY > 360)
                {
                    rotateY -= 360;
                }
                if (rotateY < -360)
                {
                    rotateY += 360;
                }
                mouseLeftButtonPreviousPosition = e.Location;
                scene.Invalidate();//Redraw scene
            }
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Recording the press point makes the first drag delta start from where the button
                // went down.
                mouseLeftButtonPreviousPosition = e.Location;
            }
        }

        private void OnSelectedFrequencyChanged(object sender, EventArgs e)
        {
            // Only a redraw is needed, because OnPaint reads the selected index and rebuilds the
            // geometry.
            scene.Invalidate();//Redraw scene
        }
    }
}
