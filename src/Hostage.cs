/*
 * Moves a hostage to Target once enough enemy kills have been reported, using a string state
 * checked every frame. Death plays an animation, removes the hostage after 10 s and opens the
 * manager's game-over screen after 2 s, but only when the manager was found at Start.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

public class Hostage : MonoBehaviour
{
	private NavMeshAgent agent;

	public Transform Target;

	public Transform Player;

	private Animator anim;

	private bool isDead;

	private GP_manager Ob_GPmanaer;

	private float playerDistance;

	private float TargetDistance;

	private int KillEnemies;

	/// <summary>
	/// "default" does nothing, "Fredom" sends the agent to Target for one frame, and
	/// "ReachToTargetPosition" stops the agent and idles.
	/// </summary>
	private string behavior = "default";

	public int RescueAfterKillEnemies = 2;

	private void Start()
	{
		this.agent = base.GetComponent<NavMeshAgent>();
		this.anim = base.GetComponent<Animator>();
		// Without this flag Ob_GPmanaer stays null, and ShowWindowGameover does nothing.
		if (PlayerPref.is_apply_chang)
		{
			this.Ob_GPmanaer = GameObject.Find("GP_Manager").GetComponent<GP_manager>();
		}
		this.anim.SetLayerWeight(1, 1f);
	}

	private void Update()
	{
		if (this.isDead)
		{
			return;
		}
		this.playerDistance = Vector3.Distance(this.Player.transform.position, base.transform.position);
		this.TargetDistance = Vector3.Distance(this.Target.transform.position, base.transform.position);
		// Within one unit of Target, this state overrides any other.
		if (this.TargetDistance <= 1f)
		{
			this.behavior = "ReachToTargetPosition";
		}
		if (this.behavior != null)
		{
			if (!(this.behavior == "default"))
			{
				if (!(this.behavior == "Fredom"))
				{
					if (this.behavior == "ReachToTargetPosition")
					{
						if (!this.anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
						{
							this.anim.Play("Idle");
						}
						this.behavior = "default";
						this.agent.Stop();
					}
				}
				else
				{
					// The destination is set once, then the state returns to "default" while the
					// agent keeps moving.
					this.agent.destination = this.Target.transform.position;
					if (!this.anim.GetCurrentAnimatorStateInfo(0).IsName("Run"))
					{
						this.anim.Play("Run");
					}
					this.behavior = "default";
				}
			}
		}
	}

	public void Rescue_hostage()
	{
		Debug.Log("Rescue Hostage");
		// Each call counts one kill, so with the default of 2 the second call frees the hostage.
		this.KillEnemies++;
		if (this.KillEnemies >= this.RescueAfterKillEnemies)
		{
			this.behavior = "Fredom";
		}
	}

	public void Die()
	{
		Debug.Log("Die Hostage");
		// Later calls are ignored, so GameOver is scheduled only once.
		if (this.isDead)
		{
			return;
		}
		this.isDead = true;
		this.agent.Stop();
		this.anim.Play("Death");
		UnityEngine.Object.Destroy(base.gameObject, 10f);
		base.Invoke("ShowWindowGameover", 2f);
	}

	public void ShowWindowGameover()
	{
		if (this.Ob_GPmanaer != null)
		{
			this.Ob_GPmanaer.GameOver();
		}
	}
}
