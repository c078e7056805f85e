/*
 * Holds the game settings that the age choice writes and the counters that the questions, facts
 * and results share. The settings start as the first age group's, so that the how-to-play button
 * can set up a board before an age is chosen.
 */
public static class Constants
{
    public static int SquareMatrix = 5;
    public static int NoOfFacts = 3;
    public static int NoOfQuestion = 7;
    public static int GameLevel = 2;
    public static string strLevel = "0";
    public static int NoOfAttendFacts;
    public static int NoOfAttendQuestions;
    public static int NoOfTrueAnswer;
}
