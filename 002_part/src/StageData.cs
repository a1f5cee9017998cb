/*
 * Describes one stage: its time limit, its quotas and two arrays of vegetable types. The shorter
 * constructors fill any part not given with an empty array rather than null, so Copy and callers
 * can read lengths safely.
 */
using System;

[Serializable]
public class StageData
{
    public Quota[] quotas;
    public short timeLimit;
    public CharacterType[] hiddenVegetables;
    public CharacterType[] ngVegetables;
    public StageData(short timeLimit, Quota[] quotas, CharacterType[] hiddenVegetables, CharacterType[] ngVegetables)
    {
        this.timeLimit = timeLimit;
        this.quotas = quotas;
        this.hiddenVegetables = hiddenVegetables;
        this.ngVegetables = ngVegetables;
    }

    public StageData()
        : this(0, new Quota[0], new CharacterType[0], new CharacterType[0])
    {
    }

    public StageData(short timeLimit, Quota[] quotas)
        : this(timeLimit, quotas, new CharacterType[0], new CharacterType[0])
    {
    }

    /// <summary>
    /// The result gets a new quota array filled with each quota's Copy(), but it shares the two
    /// vegetable arrays with this instance, so changing their elements affects both.
    /// </summary>
    public virtual StageData Copy()
    {
        Quota[] result = new Quota[quotas.Length];
        for (int i = 0; i < quotas.Length; ++i)
        {
            result[i] = quotas[i].Copy();
        }

        return new StageData(timeLimit, result, hiddenVegetables, ngVegetables);
    }

    public virtual void Main()
    {
    }
}
