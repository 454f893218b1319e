// Stand-in for the third-party character-controller package: only the members src/ calls, each
// holding a value that the package would drive and that the host sets by hand.
using UnityEngine;

namespace Invector.CharacterController
{
	public class vThirdPersonController : MonoBehaviour
	{
		public float currentHealth = 100f;
	}
}

namespace Invector
{
	public class v_AIController : MonoBehaviour
	{
		public float currentHealth = 100f;
	}
}

public class vShooterManager : MonoBehaviour
{
	public bool alwaysAiming;
}

public class vThirdPersonCamera : MonoBehaviour
{
	public StateList CameraStateList = new StateList();

	public class StateList
	{
		public State[] tpCameraStates = { new State() };
	}

	public class State
	{
		public float xMouseSensitivity, yMouseSensitivity;
	}
}

/// <summary>
/// The package sets these when a shot hits an enemy.
/// </summary>
public class vDecalManager : MonoBehaviour
{
	public static bool isSliderHP;
	public static float timeIndex;
	public static Collider EnemyHit;
}
