namespace GALRIVAN.PrintingDesign
{
    /// <summary>
    /// Common base of everything laid out in the designer: the page and its items.
    /// </summary>
    public abstract class GraphicElement
    {
    }
}
