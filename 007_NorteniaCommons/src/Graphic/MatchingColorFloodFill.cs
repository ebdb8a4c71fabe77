using System;
using System.Drawing;
using Nortenia.Commons.Graphic;

namespace Nortenia.Commons.Graphic
{
/// <summary>
/// Uses a tolerance to determine to what degree the color needs to be 
/// similar to the origin color to continue filling.
/// </summary>
public class MatchingColorFloodFill : IFloodFillContinuationPolicy
{
    private int m_tolerance;
    private Color m_originColor;

    public MatchingColorFloodFill(int tolerance)
    {
        //The tolerance is a percentage.
        m_tolerance = tolerance;
    }

    #region Implementation of IFloodFillContinuationPolicy

    /// <summary>
    /// m_originColor must be set through SetOrigin first. After Reset it is Color.Empty, whose
    /// channels are all 0.
    /// </summary>
    public bool ShouldFill(int x, int y, PixelProvider pixelProvider, PixelAcceptor acceptor, PixelVisitTracker pixelVisitTracker)
    {
        //Get the fill candidate color:
        Color candidateColor = pixelProvider.Get(x, y);

        //Calculate the tolerance percentage components
        int percRed = (int) Math.Round((Math.Abs(m_originColor.R - candidateColor.R) / 256f) * 100, 0);
        int percGreen = (int) Math.Round((Math.Abs(m_originColor.G - candidateColor.G) / 256f) * 100, 0);
        int percBlue = (int) Math.Round((Math.Abs(m_originColor.B - candidateColor.B) / 256f) * 100, 0);

        //The threshhold/tolerance
        int perc = percRed + percGreen + percBlue;

        // A tolerance of 0 accepts only a sum of 0, meaning each channel differs by at most 1
        // (1/256 rounds to 0%).
        return perc <= m_tolerance;
    }

    public void SetOrigin(Point origin, Color originColor)
    {
        m_originColor = originColor;
    }

    public void Reset()
    {
        m_originColor = Color.Empty;
    }

    #endregion
}
}
