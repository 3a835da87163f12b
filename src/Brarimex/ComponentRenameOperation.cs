/*
 * Records a component rename as a pair of paths and replays it through
 * ComponentManager.UpdateComponentName in either direction; GetDetail reports the old and new
 * paths joined by a fixed separator.
 */
using Brarimex.EditorDev.Manager;
using Brarimex.EditorDev.Operation;

internal class ComponentRenameOperation : BaseOperation
{
    private readonly string oldComponentPath;
    private readonly string newComponentPath;
    private ComponentManager manager;

    public ComponentRenameOperation(ComponentManager componentManager, string oldPath, string newPath)
    {
        manager = componentManager;
        oldComponentPath = oldPath;
        newComponentPath = newPath;
    }

    public void Undo()
    {
        // The argument order is swapped from Redo, so undoing maps the current new path back to
        // the old one.
        manager.UpdateComponentName(newComponentPath, oldComponentPath);
    }

    public void Redo()
    {
        manager.UpdateComponentName(oldComponentPath, newComponentPath);
    }

    public string GetName()
    {
        return StringDecoder.tu("jO[^KZ|PROPQZQKq^RZpOZM^KVPQ");
    }

    public string GetDetail()
    {
        return oldComponentPath + StringDecoder.tu("\u001F") + newComponentPath;
    }
}
