//---------------------------------------------------------------------------

using System;
using System.Windows.Forms;

using Vcl;
using Ixvotix.PlotLab;

namespace Ixvotix.PlotLab
{
/// <summary>
/// Collection editor for MultiWaterfallChannels holding MultiWaterfallChannel items; all behavior
/// comes from the generic base, given the edited type.
/// </summary>
internal class MultiWaterfallChannelsCollectionEditor : Vcl.VCLCustomCollectionEditor<MultiWaterfallChannels, MultiWaterfallChannel>
{
	public MultiWaterfallChannelsCollectionEditor(System.Type type_) : base( type_ )
	{
	}
}
}
