// Stand-in for the statistics reporter (funnel loss statistics): records the stages reached, sends nothing.
using System.Collections.Generic;

public class StatisticsReport
{
    public static readonly StatisticsReport Inst = new StatisticsReport();

    public readonly List<string> Stages = new List<string>();

    public void LossStat(string stage)
    {
        Stages.Add(stage);
    }
}
