using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TalriTiaAppControls.Controls;
using TortaNia.BaseTypes;
using TortaNiaControls.Controls;
using WelleVia.Editors.Trajectory.Rsg;
using global::GsgUi.Editors.Trajectory.Rsg;
using GsgStudio.Tests.GsgUiEditors;
using Xunit;

namespace GsgStudio.Tests.GsgUiTrajectory
{
    public class RsgEditorTests
    {
        [Fact]
        public void CommandEditedInRsgEditorIsSavedAndReadBack()
        {
            TrajectoryTestSetup.Prepare();
            var path = EditorTestSetup.TempPath(".traj");
            var source = new RsgModel { StartPosition = new GisGeoPointConst(55.5, 37.25, 150) };
            source.SetItems(new List<RsgModelItem>
            {
                RsgModel.CreateModelItem(new SpeedCommand(TimeSpan.Zero, 10)),
                RsgModel.CreateModelItem(new HeadingCommand(TimeSpan.FromSeconds(10), 90)),
            }, TimeSpan.FromSeconds(20));
            RsgFileWriter.Write(path, source);
            try
            {
                using (var editor = new RsgEditor())
                {
                    editor.Show();
                    Assert.True(editor.Open(path));
                    Assert.False(editor.IsModified());

                    // Edit the speed command through the command dialog: 10 m/s becomes 7 m/s.
                    editor.Model.Select(0);
                    EditorTestSetup.AnswerDialog<CommandEditorControl>(dialog =>
                    {
                        TrajectoryTestSetup.Descendants(dialog).OfType<NumericCtrl>().Single().DoubleValue = 7;
                        ((Button)dialog.AcceptButton).PerformClick();
                    });
                    EditorTestSetup.Find<ToolStrip>(editor, "toolStrip").Items["toolItemEdit"].PerformClick();

                    Assert.True(editor.IsModified());
                    Assert.True(editor.Save());
                }

                var loaded = new RsgModel();
                RsgFileReader.Read(path, loaded);
                var speed = loaded.GetItem(0);
                Assert.Equal(source.GetItem(0).Name, speed.Name);
                Assert.Equal(7.0, RsgModel.GetCommandArgumentsList(speed)[0].Value, 6);
                Assert.Equal(TimeSpan.FromSeconds(20), loaded.TimeLength);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void PositionCommandIsEditedInItsGeoPointControl()
        {
            TrajectoryTestSetup.Prepare();
            var path = EditorTestSetup.TempPath(".traj");
            var source = new RsgModel();
            source.SetItems(new List<RsgModelItem> { RsgModel.CreateModelItem(new PositionCommand(TimeSpan.Zero, 55.5, 37.25, 150)) }, TimeSpan.FromSeconds(20));
            RsgFileWriter.Write(path, source);
            try
            {
                using (var editor = new RsgEditor())
                {
                    editor.Show();
                    Assert.True(editor.Open(path));
                    editor.Model.Select(0);
                    // The dialog shows the position; its altitude becomes 200 m.
                    EditorTestSetup.AnswerDialog<CommandEditorControl>(dialog =>
                    {
                        TrajectoryTestSetup.Descendants(dialog).OfType<GeoPointCtrl>().Single().numericAltitude.Value = 200;
                        ((Button)dialog.AcceptButton).PerformClick();
                    });
                    EditorTestSetup.Find<ToolStrip>(editor, "toolStrip").Items["toolItemEdit"].PerformClick();
                    Assert.True(editor.Save());
                }

                var loaded = new RsgModel();
                RsgFileReader.Read(path, loaded);
                Assert.Equal(new[] { 55.5, 37.25, 200 }, RsgModel.GetCommandArgumentsList(loaded.GetItem(0)).Select(a => Math.Round(a.Value, 6)));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ReverseAccelerationOverAPathDistanceTakesAPositiveTime()
        {
            // The maneuver's path-distance mode: from -5 m/s to -10 m/s over 75 m.
            var calcAccValue = typeof(RsgEditor).Assembly.GetType("GsgUi.Editors.Trajectory.Rsg.AccelerationManeuverNode")
                .GetMethod("CalcAccValue", BindingFlags.NonPublic | BindingFlags.Static, null,
                    new[] { typeof(double), typeof(double), typeof(double), typeof(TimeSpan).MakeByRefType() }, null);
            var args = new object[] { -5.0, -10.0, 75.0, null };

            Assert.Equal(-0.5, (double)calcAccValue.Invoke(null, args), 9);
            Assert.Equal(TimeSpan.FromSeconds(10), args[3]);
        }

        [Fact]
        public void CommandSelectedInAddDialogShowsItsParameters()
        {
            TrajectoryTestSetup.Prepare();
            using (var editor = new RsgEditor())
            {
                editor.Show();
                // Selecting a node from code gives the action Mono gives a mouse click: Unknown.
                EditorTestSetup.AnswerDialog<CommandEditorControl>(dialog =>
                {
                    var tree = EditorTestSetup.Find<TreeView>(dialog, "treeViewCommands");
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).First(n => n.Text.StartsWith("SPEed"));
                    var speed = TrajectoryTestSetup.Descendants(dialog).OfType<NumericCtrl>().SingleOrDefault();
                    if (speed != null)
                        speed.DoubleValue = 12;
                    ((Button)(speed != null ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();
                });
                EditorTestSetup.Find<ToolStrip>(editor, "toolStrip").Items["toolItemAdd"].PerformClick();

                Assert.Equal(12.0, RsgModel.GetCommandArgumentsList(editor.Model.GetItem(0))[0].Value, 6);
            }
        }

        [Fact]
        public void CommandTreeKeepsItsRoomWhenParametersAreShown()
        {
            TrajectoryTestSetup.Prepare();
            using (var editor = new RsgEditor())
            {
                editor.Show();
                int shown = 0, speed = 0, turn = 0, minimum = 0;
                EditorTestSetup.AnswerDialog<CommandEditorControl>(dialog =>
                {
                    var tree = EditorTestSetup.Find<TreeView>(dialog, "treeViewCommands");
                    var nodes = tree.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).ToList();
                    shown = tree.Parent.Height;
                    minimum = tree.Parent.MinimumSize.Height;
                    // A one-field editor fits the parameters group's minimum height; the turn maneuver is taller.
                    tree.SelectedNode = nodes.First(n => n.Text.StartsWith("SPEed"));
                    speed = tree.Parent.Height;
                    tree.SelectedNode = nodes.First(n => n.Text == "Turn maneuver");
                    turn = tree.Parent.Height;
                    ((Button)dialog.CancelButton).PerformClick();
                });
                EditorTestSetup.Find<ToolStrip>(editor, "toolStrip").Items["toolItemAdd"].PerformClick();

                Assert.Equal(shown, speed);
                Assert.InRange(turn, minimum + 1, shown);
            }
        }
    }
}
