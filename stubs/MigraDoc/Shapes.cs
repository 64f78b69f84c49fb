// Stand-in for MigraDoc 6.2.4's shapes (that version is not served): the custom shape that the fork's
// CustomShapeRenderer hands to registered renderer providers.
namespace MigraDoc.DocumentObjectModel.Shapes
{
    public abstract class Shape : DocumentObject
    {
        public Unit Width { get; set; }

        public Unit Height { get; set; }
    }

    /// <summary>
    /// A shape that only a renderer provider registered with CustomShapeRenderer knows how to draw; put it
    /// into a document with Section.Add.
    /// </summary>
    public class CustomShape : Shape
    {
    }
}
