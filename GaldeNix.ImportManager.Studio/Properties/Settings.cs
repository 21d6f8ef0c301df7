/*
 * Supplies the parameterless constructor the generated settings class uses for defaultInstance.
 */
namespace GaldeNix.ImportManager.Studio.Properties
{
    sealed partial class Settings
    {
        public Settings()
        {
        }
    }
}
