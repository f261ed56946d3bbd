/*
 * Uploads a scenario whose parameters can be edited in memory through Scenario before they are
 * serialized and sent.
 */
using System.IO;
using System.Text;
using WelleVia.Editors.Scenario;
using WelleVia.Editors.Scenario.Parameters;
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Uploader
{
    public class UploaderTaskScenarioEditable : AbstractUploaderTaskScenario
    {
        public ScenParamsManager Scenario
        {
            get { return _scenParams; }
        }

        string scenFilePath;

        public override void Initialize(string path)
        {
            this.scenFilePath = path;
            this._scenParams.Load(path);
            // Nothing is queued here; PrepareLinkedData must run before Upload, or the upload set
            // stays empty.
            this.ClearData();
        }

        public void PrepareLinkedData()
        {
            this.ClearData();

            // Сценарий
            string scenarioContent = this._scenParams.Serialize();
            // The edited parameters are sent instead of the file on disk, and characters outside
            // ASCII become question marks.
            byte[] scenarioContentBytes = Encoding.ASCII.GetBytes(scenarioContent);
            string scenarioFileName = Path.GetFileName(scenFilePath);
            // Uses AddData directly rather than AddScenarioFile, so no scenario name is kept and
            // no load command follows the upload.
            this.AddData(@"./scenarios/", scenarioFileName, scenarioContentBytes);

            // Получаем все connected data как в editable режиме
            string root = Path.GetDirectoryName(scenFilePath);
            this.AddEventFile(root);
            this.AddTrajectoryFile(root);
            this.AddNavigationFiles(root);
            this.AddAntennaFile(root);
            this.AddEnvironmentFile(root);
            this.AddVehicleFile(root);
            this.AddIonoFiles(root);
        }

        protected override void Prepare(GsgUnit unit)
        {
            // Any running scenario is stopped before files are written.
            unit.EnsureScenarioStopped();
        }
    }
}
