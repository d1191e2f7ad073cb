/*
 * Builds a piece of two walls, places it so the patch attaches its proxy, damages the proxy at
 * each command-line x coordinate, then prints each wall's recorded hit count.
 */
#:project ../src/BuildPieceProfiler.csproj
#:property PublishAot=false
#:property NoWarn=NU1702
#:property InvariantGlobalization=true
using BuildPieceProfiler;
using UnityEngine;

// Adding the plugin runs its Awake, which applies the Harmony patches; this must precede
// PlacePiece.
new GameObject().AddComponent<BuildPieceProfilerPlugin>();
GameObject piece = new GameObject();
for(int i = 0; i < 2; i++)
{
    GameObject wall = new GameObject();
    wall.transform.SetParent(piece.transform);
    wall.AddComponent<WearNTear>();
    // For i = 0 the wall spans x 0 to 1, for i = 1 x 2 to 3.
    wall.AddComponent<Collider>().bounds = new Bounds { min = new Vector3 { x = 2 * i }, max = new Vector3 { x = 2 * i + 1 } };
}

// The piece holds no components of its own, so IDestructible can only come from what the postfix
// attached.
IDestructible destructible = Player.PlacePiece(piece).GetComponent<IDestructible>();
foreach(string x in args)
{
    destructible.Damage(new HitData { m_point = new Vector3 { x = float.Parse(x) } });
}

foreach(WearNTear wall in piece.GetComponentsInChildren<WearNTear>())
{
    Console.WriteLine(wall.m_hits.Count);
}
