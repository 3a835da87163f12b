using System.Linq;
using Brarimex.Design.Component.Base;
internal partial class DefinitionNamePresenter {
    /// <summary>
    /// Checks the typed name as the job explorer checks a node's name, and that no sibling
    /// holds it; OK is enabled only for a valid name that differs from the old one.
    /// </summary>
    private void NameTextBox_TextChanged() {
        string name = View.DefinitionName;
        string error = null;
        if (!DsComponentImpl.IsValidDefinitionName(name)) {
            error = DsComponentImpl.InvalidDefinitionNameCharacter + " は使用できません。";
        }
        else if (name.Length == 0) {
            error = "名前を空欄にはできません。";
        }
        else if (TargetComponent.Data.ParentComponent != null) {
            DefinitionNameMatcher matcher = new DefinitionNameMatcher();
            matcher.targetName = name;
            if (TargetComponent.Data.ParentComponent.ChildComponentDataList.Where(x => x != TargetComponent.Data).Any(matcher.Matches)) {
                error = "同じ名前のコンポーネントがあります。";
            }
        }
        View.ErrorMessage = error ?? string.Empty;
        View.IsOkEnabled = error == null && name != initialName;
    }
}
