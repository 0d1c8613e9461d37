/*
 * A score record carrying index and boss numbers; CompareTo orders records by score alone, so a
 * sort puts the lowest score first.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class TopScore : System.IComparable<TopScore>
{
    public int index;

    public int boss;

    public int score;

    public TopScore(int inIndex, int inBoss, int inScore)
    {
        this.index = inIndex;
        this.boss = inBoss;
        this.score = inScore;
    }

    public virtual int CompareTo(TopScore other) => score.CompareTo(other.score);
}
