// Stand-in for the CAD host's dialog API (TFlex.Dialogs): the data behind a set of dialog controls.
namespace TFlex.Dialogs
{
    /// <summary>What owns a set of controls: it refreshes which controls are available and is told when the input changed.</summary>
    public interface IControlsData
    {
        void UpdateAvailability();

        void TriggerInputChanged(object sender = null);
    }
}
