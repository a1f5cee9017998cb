/*
 * Turns a stage score into a star rating. GetClearScore sums each quota's vegetable score times
 * its count, using the stage data from StageDataProvider. HowManyStars compares the score with
 * fractions of four times that sum.
 */
using System;

[Serializable]
public class ScoreDataService
{
    public ScoreDataService()
    {
    }

    public static uint HowManyStars(uint world, uint stage, uint score)
    {
        uint stageMaxScore = GetClearScore(world, stage);
        // A stage whose quotas sum to 0 gives no stars.
        if (((int) stageMaxScore) <= 0)
            return 0;
          
        // World 1, stages 1 and 2 always give 3 stars once the clear score is positive.
        if (world == 1 && (stage == 1 || stage == 2))
            return 3;

        // With a clear score of 30 the thresholds are 120, 80 and 40. A score of 120 or more gets
        // 3 stars, 80 to 119 gets 2, 41 to 79 gets 1, and 40 or less gets 0.
        if ((((long) (int) stageMaxScore) * 4) > (int) score)
        {
            if ((((long) (int) stageMaxScore) * 4 * 2 / 3) > (int) score)
            {
                if ((((long) (int) stageMaxScore) * 4 / 3) >= (int) score)
                    return 0;
                
                return 1;
            }
            
            return 2;
        }

        return 3;
    }

    public static uint GetClearScore(uint world, uint stage)
    {
        StageData data = StageDataProvider.GetStageData(((short) world), ((short) stage));
        uint accum = 0;
        Quota[] quotas = data.quotas;
        for (int i = 0; i < quotas.Length; ++i) {
            Quota quota = quotas[i];
            accum += (uint) (VegetableParameters.GetScore(quota.vegetable) * quota.count);
        }

        return accum;
    }

    public virtual void Main()
    {
    }
}
