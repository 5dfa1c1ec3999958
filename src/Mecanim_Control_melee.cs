using UnityEngine;

public class Mecanim_Control_melee : MonoBehaviour {
	public int ContadorContactos;

	// A normal hit adds 1 contact and a fire hit adds 3, as the enemy's do.
	void OnTriggerEnter(Collider other) {
		switch (other.gameObject.name) {
			case "Group1_normal":
			ContadorContactos++;
			break;
			case "Group1_fire":
			ContadorContactos += 3;
			break;
		}
	}
}
