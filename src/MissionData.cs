/*
 * Holds the ten mission descriptions and ten matching time limits, both indexed by level minus
 * one.
 */
using UnityEngine;
public class MissionData {
	/// <summary>
	/// Read by LevelSelection with currentLevel-1, so the array must keep one entry per selectable
	/// level.
	/// </summary>
	public string[] missionInfo = new string[10] {
	"Make the plane take off and reach to be 500 meter in height",
	"Make the plane to be 300 feet in height, after that move it to 3 assigned points",
	"After the plane has reached to be 500 meter in height, make it fly round 4 assigned circle",
	"Conduct the plane separate from the sea for 100 meter and maintain it in that height until landing on",
	"Make the plane fly round 5 assigned circle in map with the circle symbol in 240s, then the finish is an airport",
	"Your mission is conduct the plane and take the passenger to do sight-seeing round the islands then come back",
	"The plane takes off with 60 passengers, the next destination is an airport which is away from the point of the departure 5000 meter. Keep the plane be 500 meter in height and keep the passengers safe",
	"After the plane has taken off for 3 minutes, it get in trouble and it need to land on the beach, your mission is to find any suitable position on the island to land on as fast as possible. If you don’t complete this mission, the plane will explode.",
	"Now you’re conducting a plane to get over  the assigned  points, the weather is quite foggy. Unfortunately, there is a plane appearing in front of your plane, you have to conduct yours get away from that plane in 120s",
	"The flight will take departure through 3 airports, you will conduct your plane get over 3 circles between each airports before refueling at thetransit airport and continue to reach the finish in 300s"};
	/// <summary>
	/// Entries line up with the descriptions: index 4 is 240, matching the 240s in mission 5's
	/// text, and index 9 is 300.
	/// </summary>
	public float[] missionTime = new float[10] {
		180,
		180 ,
		180,
		180,
		240,
		300,
		360,
		120,
		120,
		300
	};

}
