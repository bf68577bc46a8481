// Puts a MultiWaterfall with three channels on a form. The native library is a stand-in that
// draws nothing, so the legend beside it shows each channel's colour as read back from the control.
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixvotix.PlotLab;

static class Program
{
    [STAThread]
    static void Main()
    {
        var form = new Form { Text = "PlotLab MultiWaterfall", ClientSize = new Size( 480, 300 ) };
        var waterfall = new MultiWaterfall { Dock = DockStyle.Fill, BackColor = Color.DarkSlateGray };
        form.Controls.Add( waterfall );
        foreach( Color color in new[] { Color.Red, Color.Lime, Color.DodgerBlue } )
            waterfall.Channels.Add().Color = color;

        var legend = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 140, FlowDirection = FlowDirection.TopDown };
        for( int i = 0; i < waterfall.Channels.Count; ++i )
            legend.Controls.Add( new Label { Text = "Channel " + i, BackColor = waterfall.Channels[ i ].Color } );

        form.Controls.Add( legend );
        Application.Run( form );
    }
}
