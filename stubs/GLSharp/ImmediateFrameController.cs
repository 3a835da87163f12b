// Stand-in for GLSharp's immediate frame controller, with only the members the editor calls.
namespace GLSharp
{
    /// <summary>
    /// Frame controller that renders a requested frame at once, on the calling thread.
    /// </summary>
    public class ImmediateFrameController
    {
        internal void RequestFrame(Scene scene)
        {
            scene.Render();
        }
    }
}
