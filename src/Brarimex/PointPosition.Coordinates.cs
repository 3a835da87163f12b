/// <summary>
/// The mouse position on the sheet, one instance shared by the draw form and every canvas
/// state: the draw form writes it before it raises an event, and the states read it.
/// </summary>
public partial class PointPosition {
    public int X {
        get {
            return this.x;
        }
        set {
            this.x = value;
        }
    }
    public int Y {
        get {
            return this.y;
        }
        set {
            this.y = value;
        }
    }
}
