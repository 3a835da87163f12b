/*
 * Extends the settings-form view contract with a readable and writable execution on/off flag.
 */
using System;
using Brarimex.Design.SettingsForm;

internal interface IExecutionSettingsForm : DsSettingsForm_VI, Brarimex.Window.BaseForm.BaseForm_VI, IDisposable
{
    bool IsExecutionEnabled { get; set; }
}
