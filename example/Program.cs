// Does the engine's part: builds the scene, then runs 300 frames.
using System;
using UnityEngine;

// Reads train index, environment index, speed and a finish value from the arguments, then builds
// three hidden environments and three hidden trains with one child each. It drives CarCameraScript
// on a camera object for 300 frames, and startCounting switches on at frame 150. It then prints
// whether the chosen pieces are active, the camera's offset from the car, its yaw, its field of
// view and its count of one-shot sounds.
int train = int.Parse(args[0]), environment = int.Parse(args[1]), speed = int.Parse(args[2]);
PlayerPrefs.SetInt("trainnumber", train);
PlayerPrefs.SetInt("Environment", environment);
Transform environments = new GameObject().transform;
Transform[] trains = new Transform[3];
// The train and environment indexes must be 0 to 2, or the lookups below throw.
for (int i = 0; i < 3; i++)
{
	GameObject place = new GameObject(), body = new GameObject();
	place.SetActive(false);
	body.SetActive(false);
	place.transform.SetParent(environments);
	new GameObject().transform.SetParent(trains[i] = body.transform);
}
Transform car = trains[train].GetChild(0);
car.gameObject.AddComponent<Rigidbody>().velocity = Vector3.forward * speed;
GameObject view = new GameObject();
Camera camera = view.AddComponent<Camera>();
AudioSource sound = view.AddComponent<AudioSource>();
CarCameraScript script = view.AddComponent<CarCameraScript>();
script._Environment = environments;
script.trains = trains;
script.Awake();
script.Start();
PlayerPrefs.SetInt("finish", int.Parse(args[3]));
for (int frame = 0; frame < 300; frame++)
{
	// The car is moved by hand at speed times 0.02 per frame, so a speed of 10 puts it 60 units
	// ahead after 300 frames.
	car.position.z += speed * Time.deltaTime;
	PlayerPrefs.SetInt("startCounting", frame < 150 ? 0 : 1);
	script.FixedUpdate();
	script.LateUpdate();
}
Vector3 offset = view.transform.position - car.position;
Console.WriteLine($"shown {environments.GetChild(environment).gameObject.activeSelf && trains[train].gameObject.activeSelf}, camera ({offset.x:F2}, {offset.y:F2}, {offset.z:F2}), facing {view.transform.eulerAngles.y:F1}, view {camera.fieldOfView:F1}, countdown {sound.plays}");
