// Stand-in for the statistics reporter (funnel loss statistics): sends nothing.
public class StatisticsReport
{
    public static readonly StatisticsReport Inst = new StatisticsReport();

    public void LossStat(string stage)
    {
    }
}
