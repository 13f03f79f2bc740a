using System;
using System.Drawing;
using SolteTor.Ui.Drawing;

namespace Taltezo.UI.Core.Interfaces
{
    /// <summary>
    /// This UI component displays a graph with data sampled over time. 
    /// </summary>
    public interface ITimeGraph
    {
        /// <summary>
        /// Marks the graph as plotting direction values.
        /// </summary>
        bool DirectionGraph { get; set; }

        /// <summary>
        /// If true, the RefreshGraph method will redraw the graph each time it's called.
        /// If false, the RefreshGraph method will only display the latest sample added and this
        /// simulates a sweep around the graph. Default value is true.
        /// </summary>
        bool AutoRefreshGraph { get; set; }

        /// <summary>
        /// The bottom margin in percent of total size (absolute size places restrictions on OS-integration capability see also FixedHeigth). Default value is 25.
        /// </summary>
        Int32 BottomMarginPst { get; set; }

        /// <summary>
        /// If true, a dark blue square will be drawn if enough x-space is unused. Default value is true.
        /// </summary>
        bool DrawGapBlock { get; set; }

        /// <summary>
        /// If true, the YMin and YMax values are adjusted according to range of sampled data. Default value is false.
        /// </summary>
        bool DynamicYAxis { get; set; }

        /// <summary>
        /// Indicates whether the area under the graph is to be filled or not. Default value is false.
        /// </summary>
        /// <remarks>
        /// WARNING: Fill method is much slower than ordinary drawing and should NOT be used
        /// on large graphs, or by other means limited to limit performance damage.
        /// </remarks>
        bool FillGraph { get; set; }

        /// <summary>
        /// Defines the level of transparency for the area under the graph of each different sample graph.
        /// 0=fully transparent, 255=opaque. Default value is 64.
        /// </summary>
        /// <remarks>
        /// Graphs may not be painted in determined sequence!
        /// </remarks>
        Int32 GraphFillTransparency { get; set; }

        /// <summary>
        /// Defines the type of graph to draw. Default value is GraphTypes.LinePlot.
        /// </summary>
        GraphTypes GraphType { get; set; }

        /// <summary>
        /// Defines the spacing between horizontal gridlines if ShowHorizontalGrid is set to true.
        /// The largest horizontal spacing you can specify is the value of the YMax property minus
        /// the YMin property. Default value is 10.
        /// </summary>
        Double HorizontalGridSpacing { get; set; }

        /// <summary>
        /// Font to use for labels for the X and Y axes. Default is a 10pt Arial Font.
        /// </summary>
        Font LabelFont { get; set; }

        /// <summary>
        /// The color of the lower warning line when ShowLowerWarningLine is true.
        /// </summary>
        Color LowerWarningLineColor { get; set; }

        /// <summary>
        /// The delegate allows users of the graph control to modify the text to be displayed on any label in the
        /// graph. Type of label is provided as argument to allow specific formatting for X- and Y-axis.
        /// </summary>
        LabelFormatterDelegate LabelFormatter { get; set; }

        /// <summary>
        /// Can be set to supply a callback function to allow for cleaning the datasource before every graph refresh.
        /// </summary>
        PreRefreshGraphDelegate PreRefreshGraphCallback { get; set; }

        /// <summary>
        /// This is perhaps the most important property of the control. This property is used
        /// in conjunction with the AutoRefreshGraph property to decide how often to refresh the graph.
        /// This property is a constant in the System.Timers.Timer object's Interval property,
        /// so you can say RefreshRate = 1000 / 60 to update the graph display 60 times per second, for example. 
        /// Large refresh rates tend to make the graph's "sweep" motion look more fluid or "animated".
        /// Depending on your computer's speed, smaller refresh rates may not look better because of
        /// cumulative overhead in creating and drawing the graph bitmap. Default value is 100.
        /// </summary>
        Int32 RefreshRate { get; set; }

        /// <summary>
        /// If true, horizontal gridlines are drawn in the graph. Default value is true.
        /// </summary>
        Boolean ShowHorizontalGrid { get; set; }
        
        /// <summary>
        /// If true, a warning line will appear at the height defined by UpperWarningLine. Default value is false.
        /// </summary>
        Boolean ShowUpperWarningLine { get; set; }

        /// <summary>
        /// If true, a warning line is drawn at LowerWarningLevel in LowerWarningLineColor.
        /// </summary>
        Boolean ShowLowerWarningLine { get; set; }



            /// <summary>
            /// If true, this graph control will draw a shadow around data points used to enhance
            /// visibility on a solid-colored background. Default value is false.
            /// </summary>
        Boolean ShowShadow { get; set; }

        /// <summary>
        /// If true, a vertical moving line that sweeps across the graph field is displayed. Default value is true.
        /// </summary>
        Boolean ShowTimeMarker { get; set; }

        /// <summary>
        /// If true, a label is to the far left of the screen indicates the purpose of the X-axis. Default value is false.
        /// </summary>
        Boolean ShowXDescription { get; set; }

        /// <summary>
        /// If true, a line on the X-axis will be drawn at each vertical gridline spacing with
        /// a text value corresponding to the value of the X axis at that point. Default value is false.
        /// </summary>
        Boolean ShowXLabels { get; set; }

        /// <summary>
        /// If true, a label is to the far top of the screen indicates the purpose of the Y-axis. Default value is false.
        /// </summary>
        Boolean ShowYDescription { get; set; }

        /// <summary>
        /// If true, a line on the Y-axis will be drawn at each horizontal gridline spacing with
        /// a text value corresponding to the value of the Y axis at that point. Default value is false.
        /// </summary>
        Boolean ShowYLabels { get; set; }

        /// <summary>
        /// The side margin (over which nothing is drawn) in percentage of total size. Default value is 5.
        /// </summary>
        Int32 SideMarginPst { get; set; }

        /// <summary>
        /// The X-axis coordinate to display the time marker at. Default value is 0.
        /// </summary>
        Int32 TimeMarker { get; set; }

        /// <summary>
        /// Color to draw the time marker line with. Default value is Color.LightGreen.
        /// </summary>
        Color TimeMarkerColor { get; set; }

        /// <summary>
        /// The top margin in percent of total size (absolute size places restrictions on OS-integration capability see also FixedHeigth). Default value is 25.
        /// </summary>
        Int32 TopMarginPst { get; set; }

        /// <summary>
        /// If ShowWarningLine is true, the height of the warning line above 0 on the Y axis. Default value is 75. The warning line is drawn symmetrical to centre.
        /// </summary>
        double UpperWarningLevel { get; set; }

        /// <summary>
        /// The color of the warning line when ShowWarningLine is true. Default value is Color.Red.
        /// </summary>
        Color UpperWarningLineColor { get; set; }

        /// <summary>
        /// If ShowLowerWarningLine is true, the height of the warning line above 0 on the Y axis. Default value is 75.
        /// </summary>
        double LowerWarningLevel { get; set; }

        /// <summary>
        /// Buffering before and after startpoint. Fixed sized in seconds..
        /// </summary>
        Int32 TimeWindowBuffer { get; set; }

        /// <summary>
        /// Time window from displayed graph in seconds.
        /// </summary>
        Int32 TimeWindowDisplay { get; set; }

        /// <summary>
        /// The low end of the range of Y values to display. Default value is 0.
        /// </summary>
        Double YMin { get; set; }
        
        /// <summary>
        /// The high end of the range of Y values to display. Default value is 100.
        /// </summary>
        Double YMax { get; set; }

        /// <summary>
        /// If true, vertical gridlines are drawn in the graph. Default value is true.
        /// </summary>
        Boolean ShowVerticalGrid { get; set; }

        /// <summary>
        /// Spacing between vertical gridlines, in number of milliseconds. Default value is 10.
        /// </summary>
        Int32 VerticalGridSpacing { get; set; }

        /// <summary>
        /// The number of graphs to capture and plot. Up to 16 unique graphs may be plotted in the timegraph control simultaneously. 
        /// Sampling can be vastly different between different graphs, because each graph has it's own timestamp based index into the datacapture field .
        /// Default value is 1.
        /// </summary>
        Int32 NumberOfGraphs { get; set; }

        /// <summary>
        /// Y threshold used to skip drawing some samples.
        /// </summary>
        double YSkipDraw { get; set; }
        /// <summary>
        /// Time after which a sample counts as missing; gaps may then be shown with GapBlockColor.
        /// </summary>
        double SampleTimeout { get; set; }

        /// <summary>
        /// Color of the background in the graphing area. Default value is Color.Black.
        /// </summary>
        Color GraphBackgroundColor { get; set; }

        /// <summary>
        /// Color of the gridlines in the graphing area. Default value is Color.DarkGray.
        /// </summary>
        Color GridColor { get; set; }

        /// <summary>
        /// Color of the labels drawn for the X and Y axes. Default value is Color.LightBlue.
        /// </summary>
        Color LabelColor { get; set; }

        /// <summary>
        /// Color to indicate gap in data samples. Default value is Color.DarkBlue.
        /// </summary>
        Color GapBlockColor { get; set; }

        /// <summary>
        /// Scaling of the samples (when this is done in the timegraph). Default value is 1.
        /// </summary>
        Double MultiplyFactor { get; set; }

        /// <summary>
        /// The rectangle (in display space) where the graph is drawn.
        /// Note that YMin and YMax approximates points on the Y axis inside this rectangle.
        /// </summary>
        RectangleF GraphRectangle { get; }

        /// <summary>
        /// Reference point in time. Default value is current time.
        /// </summary>
        DateTime ReferenceTime { get; set; }

        /// <summary>
        /// The name of the X axis. If ShowXDescription is true, this is displayed on screen. Default value is "Time".
        /// </summary>
        String XDescription { get; set; }

        /// <summary>
        /// Height given to the X labels, as a percentage of the total height.
        /// </summary>
        Int32 XLabelHeightPst { get; set; }

        /// <summary>
        /// The name of the Y axis. If ShowYDescription is true, this is displayed on screen. Default value is "Value".
        /// </summary>
        String YDescription { get; set; }

        /// <summary>
        /// This allows user to increase size of graph control, and fine tune the exact location of the X and Y axes labels.
        /// </summary>
        Int32 YLabelWidthPst { get; set; }

        /// <summary>
        /// Clears out the graph including any data displayed on the graph.
        /// </summary>
        void Reset();

        /// <summary>
        /// Adds a sample to the graph with the given index.
        /// </summary>
        /// <param name="graphIndex">Index of graph to adjust data.</param>
        /// <param name="value">Data to add based on graph index.</param>
        /// <param name="timestamp">The time to associate with the sample. In C# pass DateTime.Now.</param>
        /// <param name="graphColorIndex">The index of the graph color to use with the given graph index,
        /// as passed in with the AddGraphColor method.</param>
        /// <returns>True for success.</returns>
        Boolean AddSample(int graphIndex, double value, DateTime timestamp, int graphColorIndex);

        /// <summary>
        /// Associates a color with the given graph index.
        /// </summary>
        /// <param name="index">Graph index to adjust color for. Can range from 0 to 15.</param>
        /// <param name="color">Color to associate with the given graph index. Use in conjunction with AddSample() method.</param>
        void AddGraphColor(int index, StxColourTypes color);

        /// <summary>
        /// Redraws the graph with the defined reference time.
        /// </summary>
        void RefreshGraph(DateTime referenceTime);

        /// <summary>
        /// Redraws the defined graph with the defined reference time.
        /// </summary>
        void RefreshGraph(int graphIndex, DateTime referenceTime);

        /// <summary>
        /// Redraws the graph without editing the reference time.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Gets the newest timestamp in the graph, or the control's reference time value
        /// if it was initialized properly but no samples have been added yet.
        /// </summary>
        /// <returns>DateTime of the latest point in time of any graph.</returns>
        DateTime GetNewestSampleTimestamp();

        /// <summary>
        /// Gets the newest timestamp in the graph, or the control's reference time value
        /// if it was initialized properly but no samples have been added yet.
        /// NB that this method is used when you want to view more than one graph that
        /// span different time scales.
        /// </summary>
        /// <param name="graphIndex">Index of graph to get newest sample time for. Valid values are 0 to 15.</param>
        /// <returns>DateTime of the latest point in time of the specified graph.</returns>
        DateTime GetNewestSampleTimestamp(int graphIndex);

        /// <summary>
        /// Gets the oldest timestamp in the graph, or the control's reference time value
        /// if it was initialized properly but no samples have been added yet.
        /// NB that this method is used when you want to view more than one graph that
        /// span different time scales.
        /// </summary>
        /// <param name="graphIndex">Index of graph to get oldest sample time for. Valid values are 0 to 15.</param>
        /// <returns>DateTime of the oldest point in time of the specified graph.</returns>
        DateTime GetOldestSampleTimestamp(int graphIndex);
    }
}
