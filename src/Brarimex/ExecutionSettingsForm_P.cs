using Brarimex.Design.SettingsForm;

/// <summary>
/// Presenter of Settings > Execution (ExecutionSettingsForm_V): whether the project may be executed.
/// The dialog shows IsExecutionEnabled when it loads; OK keeps what it was set to.
/// </summary>
internal class ExecutionSettingsForm_P : DsSettingsForm_P<IExecutionSettingsForm>
{
    public bool IsExecutionEnabled { get; set; }

    public override void Load()
    {
        this.View.IsExecutionEnabled = this.IsExecutionEnabled;
        this.View.Initialize();
    }

    public override void Save()
    {
        this.IsExecutionEnabled = this.View.IsExecutionEnabled;
    }
}
