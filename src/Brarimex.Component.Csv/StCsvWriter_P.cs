using Brarimex.Design.EditForm;

namespace Brarimex.Component.Csv
{
  /// <summary>
  /// Presenter that moves the writer's settings between the dialog and the component.
  /// </summary>
  internal class StCsvWriter_P : DsEditForm_P<StCsvWriter_VI, DsCsvWriter>
  {
    public StCsvWriter_P(DsCsvWriter com)
      : base(com)
    {
    }

    /// <summary>
    /// The view binds its tables in Initialize, so it runs before the values are set.
    /// </summary>
    public override void Load()
    {
      View.Initialize();
      View.Encoding = Component.Encoding;
      View.HasHeader = Component.HasHeader;
      View.Delimiter = Component.Delimiter;
      View.Quote = Component.Quote;
      View.ColumnLength = Component.ColumnLength;
    }

    public override void Save()
    {
      Component.Encoding = View.Encoding;
      Component.HasHeader = View.HasHeader;
      Component.Delimiter = View.Delimiter;
      Component.Quote = View.Quote;
      Component.ColumnLength = View.ColumnLength;
    }
  }
}
