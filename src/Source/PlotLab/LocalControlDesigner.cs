//---------------------------------------------------------------------------

using System.Windows.Forms.Design;

//---------------------------------------------------------------------------

namespace Ixvotix.Design.PlotLab
{
/// <summary>
/// Adds no members, so it keeps the standard ControlDesigner behaviour unchanged.
/// </summary>
public class LocalControlDesigner : ControlDesigner
{
}
}
