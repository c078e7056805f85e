/*
 * The start of the game: the example host that does Unity's part. It seeds Random when asked
 * (--seed N), builds the scene from the data file (sample.json unless a path is given), then reads
 * commands, one a line, until the input ends or the game quits. Time passes only with "wait".
 */
using System;
using UnityEngine;

var dataPath = Scene.Sample;
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--seed") UnityEngine.Random.InitState(int.Parse(args[++i]));
    else dataPath = args[i];
}
Scene.Load(dataPath);
string line;
while (!Loop.Quit && (line = Console.ReadLine()) != null)
    Commands.Do(line);
