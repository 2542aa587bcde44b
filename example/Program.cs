// The start: plays level N (default 1) as a person would, with the engine's loop of frames.
// 0 presses Next before a level is picked, which level selection refuses.
using System;
using System.Linq;
using UnityEngine;

int level = args.Length > 0 ? int.Parse(args[0]) : 1;
Scenes.Play(level);
if (Application.loadedLevel != 2)
{
    Console.WriteLine($"level {level}: no level picked, still on level selection (scene {Application.loadedLevel})");
    return;
}

LevelSelection game = Scenes.Find<LevelSelection>("LevelManager");
string objective = game.ObjectiveTextReference.text;
game.OnClickOk(true);
Input.SetAxis("Vertical", 1);
Input.PressKey("up");
for (int i = 0; i < 50; i++) Engine.Frame();
Input.SetAxis("Vertical", 0);
Input.ReleaseKey("up");
Engine.Frame();

// The contact that physics would report: the vehicle enters the parking spot that the level shows.
Transform target = Scenes.Find<EVP.VehicleCameraController>("MainCamera").target;
GameObject spot = new[] { "BeginingPointParking", "MiddlePointParking", "EndPointParking" }.Select(GameObject.Find).First(s => s != null);
spot.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());

string result = GameObject.Find("GameCompletion") != null ? "game completed"
    : GameObject.Find("LevelCompletion") != null ? "level completed" : "not completed";
Console.WriteLine($"level {level}: objective \"{objective}\", target {target.gameObject.name}, {result}, Unlock {PlayerPrefs.GetInt("Unlock")}");
