// The start: plays the Unity player's part, loading the plug-in as the game does, then running frames until Enter.
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

// Read on a worker, so frames keep running until Enter is pressed.
Task<string> enter = Task.Run(Console.ReadLine);
Adunion4Unity.Instance.Load();
do
{
	Engine.Frame();
	Thread.Sleep(16);
} while (!enter.IsCompleted);
