/*
 * Holds one ranking entry: a player number, a name, win and loss counts and a rating, all set by
 * the constructor.
 */
using System;

public class Ranking
{
    public int Player;
    public string Name;
    public int Win;
    public int Loss;
    public int Rating;

    public Ranking(int player, string name, int win, int loss, int rating)
    {
        this.Player = player;
        this.Name = name;
        this.Win = win;
        this.Loss = loss;
        this.Rating = rating;
    }

    /// <summary>
    /// Orders entries only by player number, ignoring rating and record.
    /// </summary>
    int CompareTo(Object obj)
    {
        Ranking rank = obj as Ranking;
        return this.Player.CompareTo(rank.Player);
    }

    int Prediction
    {
        get { return this.Player; }
    }
}
