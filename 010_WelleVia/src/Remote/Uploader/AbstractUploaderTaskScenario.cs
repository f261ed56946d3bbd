/*
 * Collects the files a scenario refers to into the base task's upload set, each under the device
 * directory for its kind, and can have the device load the uploaded scenario once writing ends.
 * Subclasses load _scenParams first and then call the Add methods, which read its parameters and
 * resolve each file name against a root directory. AddScenarioFile also keeps the scenario's file
 * name, which OnUploadEnd uses and ClearData drops.
 */
using System;
using System.IO;
using WelleVia.Editors.Scenario;
using WelleVia.Editors.Scenario.Parameters;
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Uploader
{
    public abstract class AbstractUploaderTaskScenario: UploaderTask
    {
        /// <summary>
        /// File name kept by AddScenarioFile; while it is null, no load command is sent after
        /// upload.
        /// </summary>
        string scenName;

        /// <summary>
        /// Read by every Add method except AddScenarioFile, so it must be loaded before those
        /// methods are called.
        /// </summary>
        protected ScenParamsManager _scenParams = new ScenParamsManager();

        public bool SelectScenarioAfterUpload { get; set; }

        protected void AddEventFile(string pathRoot)
        {
            var paramEventFile = _scenParams.EventData;
            // Only a parameter of the file-name type names a file to send; any other kind adds
            // nothing.
            if (paramEventFile.ParamType != ScenFileNameType.Filename) return;

            string devFilePath = @"./events/";
            // Path.Combine returns the file name unchanged when it is already rooted, so absolute
            // names ignore pathRoot.
            string pcFilePath = Path.Combine(pathRoot, paramEventFile.FileName);

            this.AddData(devFilePath, pcFilePath);
        }

        protected void AddEnvironmentFile(string pathRoot)
        {
            var paramEnv = _scenParams.EnvironmentModel;

            // A null or empty name means there is no environment model file to send.
            if (String.IsNullOrEmpty(paramEnv.FileName)) return;

            string devFilePath = @"./environmentModels/";
            string pcFilePath = Path.Combine(pathRoot, paramEnv.FileName);

            this.AddData(devFilePath, pcFilePath);
        }

        protected void AddVehicleFile(string pathRoot)
        {
            var paramVeh = _scenParams.VehicleModel;

            if (String.IsNullOrEmpty(paramVeh.FileName)) return;

            string devFilePath = @"./environmentModels/";
            string pcFilePath = Path.Combine(pathRoot, paramVeh.FileName);

            this.AddData(devFilePath, pcFilePath);
        }

        protected void AddTrajectoryFile(string pathRoot)
        {
            var paramTraj = _scenParams.TrajUser;
            // Only a file-name trajectory is sent; any other trajectory type adds nothing.
            if (paramTraj.ParamType != ScenTraj.Filename) return;

            string fileName = paramTraj.FileName;
            string devFilePath = @"./trajectories/";
            string pcFilePath = Path.Combine(pathRoot, fileName);

            this.AddData(devFilePath, pcFilePath);
        }

        protected void AddAntennaFile(string pathRoot)
        {
            var paramAnt = _scenParams.AntennaModel;
            if (paramAnt.Value != ScenAntennaModel.Filename) return;

            string fileName = paramAnt.FileName;
            string devFilePath = @"./antennaModels/";
            string pcFilePath = Path.Combine(pathRoot, fileName);

            this.AddData(devFilePath, pcFilePath);
        }

        protected void AddNavigationFiles(string pathRoot)
        {
            var paramNav = _scenParams.Navdata;
            if (paramNav.ParamType != ScenNavData.Filename) return;

            // Each listed file becomes its own entry, and keys are built from the directory plus
            // the file name, so two files with the same name make the base AddData throw.
            var files = paramNav.GetFiles();

            foreach (var file in files)
            {
                string fileName = file;
                string devFilePath = @"./navigationData/";
                string pcFilePath = Path.Combine(pathRoot, fileName);

                this.AddData(devFilePath, pcFilePath);
            }
        }

        protected void AddIonoFiles(string pathRoot)
        {
            var paramIon = _scenParams.IonoModel;
            if (paramIon.Value != ScenIonoModel.Files) return;

            var fileNames = paramIon.Files;
            // Files holds a comma-separated list, so "a.ion,b.ion" adds two entries under
            // ./atmosphericData/.
            string[] files = fileNames.Split(',');

            foreach (var file in files)
            {
                string fileName = file;
                string devFilePath = @"./atmosphericData/";
                string pcFilePath = Path.Combine(pathRoot, fileName);

                this.AddData(devFilePath, pcFilePath);
            }
        }

        protected void AddScenarioFile(string scenarioFilePath)
        {
            string devFilePath = @"./scenarios/";
            string pcFilePath = scenarioFilePath;

            this.AddData(devFilePath, pcFilePath);

            // Only the name is kept, because the load command names the file without a directory.
            scenName = Path.GetFileName(scenarioFilePath);
        }

        protected override void OnUploadEnd(GsgUnit unit)
        {
            base.OnUploadEnd(unit);
            // Runs only after an upload that was not canceled; the base hook runs first, then the
            // load command, for example "sour:scen:load demo.scen".
            if (this.SelectScenarioAfterUpload && scenName != null) unit.WriteCommand(String.Format("sour:scen:load {0}", scenName));
        }

        protected override void ClearData()
        {
            base.ClearData();
            // Resetting the name stops a cleared set from loading a scenario left over from an
            // earlier run.
            this.scenName = null;
        }
    }
}
