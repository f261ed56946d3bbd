/*
 * Loads a scenario file, then queues every file it refers to, resolved against the scenario's own
 * directory, and finally the scenario file itself. Loading comes first because each Add step reads
 * the loaded parameters.
 */
using System.IO;
using WelleVia.Remote.Device.Core;

namespace WelleVia.Remote.Uploader
{
    public class UploaderTaskScenario : AbstractUploaderTaskScenario
    {
        public override void Initialize(string path)
        {
            this._scenParams.Load(path);

            ClearData();
            string pathRoot = Path.GetDirectoryName(path);

            AddEventFile(pathRoot);
            AddTrajectoryFile(pathRoot);
            AddNavigationFiles(pathRoot);
            AddAntennaFile(pathRoot);
            AddEnvironmentFile(pathRoot);
            AddVehicleFile(pathRoot);
            AddIonoFiles(pathRoot);

            AddScenarioFile(path);
        }
    }
}
