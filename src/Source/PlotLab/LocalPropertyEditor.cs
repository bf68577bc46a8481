//---------------------------------------------------------------------------

using System.Drawing.Design;

//---------------------------------------------------------------------------

namespace Ixvotix.Design.PlotLab
{
/// <summary>
/// Adds no members, so it behaves like the base UITypeEditor throughout.
/// </summary>
public class LocalPropertyEditor : UITypeEditor
{
}
}
