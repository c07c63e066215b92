// The host's part, and no more: Unity can't run here, so this program does for the plug-in what
// the engine does in a game, through the UnityEngine stand-in's loop. The configuration asset is
// Resources/AlreniaConfigurationDataAsset.json beside the program.
using UnityEngine;

EngineLoop.Start();
for (int frame = 0; frame < 3; frame++)
{
    EngineLoop.RunFrame();
}
EngineLoop.Quit();
