/*
 * Steps per-building animation values each frame: elapsed time, a power level that moves toward a
 * target, and prepare and working lengths. A time at or above 1000000, set as 1E+14, marks the
 * timer idle, and the step methods advance time only while it is below that. Each Step variant
 * applies its own rule to the same five fields.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public struct AnimData
{
	public float time;

	public float prepare_length;

	public float working_length;

	public uint state;

	public float power;

	// The stage a reshaped building's animation is in, and its time within the stage.
	public uint stage;

	public float local_time;

	public const int dataLen = 20;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Step01(uint _state, float _dt)
	{
		// Ignores both parameters. A prepare_length of 0 gives time 0, a negative one gives the
		// idle sentinel, and a positive one gives a negative lead-in, for example 1 gives -1.999.
		time = ((prepare_length == 0f) ? 0f : ((prepare_length <= 0f) ? 1E+14f : (prepare_length * -2f + 0.001f)));
		working_length = 0f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Step(uint _state, float _dt)
	{
		if (state != _state)
		{
			state = _state;
			// A state change parks time at the idle sentinel.
			time = 1E+14f;
		}
		if (time < 1000000f)
		{
			prepare_length = 0f;
			if (time > 0f && time <= _dt)
			{
				working_length = 0f;
			}
			if (time == 0f)
			{
				time = 1E+14f;
				power = 0f;
			}
			else
			{
				time += _dt;
				// Power ramps by five times dt and caps at 1, so with dt 0.05 it reaches full
				// power in four steps.
				power += _dt * 5f;
				power = ((power > 1f) ? 1f : power);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Step(uint _state, float _dt, float _working_length, float _prepare_length)
	{
		if (state != _state)
		{
			state = _state;
			if (_prepare_length == 0f)
			{
				time = 0f;
				prepare_length = 0f;
				working_length = 0f;
				power = 0f;
				return;
			}
			if (_prepare_length < 0f)
			{
				// A negative prepare length starts the timer below zero. For example, working
				// length 2 gives time -0.6, which counts up through zero on later steps.
				time = (0f - _working_length) * 0.3f;
				time = ((time > 0f) ? (0f - time) : time);
				prepare_length = 0f;
				working_length = _working_length;
				power = 0f;
				return;
			}
			time = 1E+14f;
		}
		if (time >= 1000000f)
		{
			prepare_length = _prepare_length;
			working_length = _working_length;
			power = 1f;
			return;
		}
		if (time < _working_length)
		{
			prepare_length = 0f;
			// working_length is published only on the step where time first lands in (0, dt].
			if (time > 0f && time <= _dt)
			{
				working_length = _working_length;
			}
		}
		else
		{
			prepare_length = _prepare_length;
			working_length = _working_length;
		}
		if (time == 0f)
		{
			time = 1E+14f;
			power = 0f;
			return;
		}
		time += _dt;
		power += _dt * 5f;
		power = ((power > 1f) ? 1f : power);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void StepPoweredClamped(float _power, float _dt, uint _tar_state)
	{
		// Power drops at once to a lower target but rises by 0.9 × dt per call. working_length is
		// -1 while falling, 1 while rising and 0 when steady.
		prepare_length = 0f;
		if (_power == power)
		{
			working_length = 0f;
			state = _tar_state;
			return;
		}
		if (power == 0f)
		{
			state = _tar_state;
		}
		if (_power < power)
		{
			power = _power;
			working_length = -1f;
			return;
		}
		working_length = 1f;
		power += _dt * 0.9f;
		if (power > _power)
		{
			power = _power;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void StepPoweredClamped2(float _power, float _dt, uint _tar_state)
	{
		prepare_length = 0f;
		if (_power == power)
		{
			working_length = 0f;
			state = _tar_state;
		}
		else if (_power < power)
		{
			power = _power;
			working_length = -1f;
		}
		else
		{
			working_length = 1f;
			power += _dt * 0.4f;
			if (power > _power)
			{
				power = _power;
			}
		}
		time += 1f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Step2(uint _state, float _dt, float _power, float _speed)
	{
		prepare_length = 0f;
		if (state != _state)
		{
			state = _state;
			time = 1E+14f;
		}
		if (_power == power)
		{
			if (power < 0f)
			{
				power = 0f;
			}
			if (power > 1f)
			{
				power = 1f;
			}
			// Maps power 0.4 to 0 and power 1 to about 1.0, so a lower steady power gives a
			// negative working_length.
			working_length = (power - 0.4f) * 1.666668f;
		}
		else if (power > _power)
		{
			power -= _dt * _speed;
			if (power < _power)
			{
				power = _power;
			}
		}
		else
		{
			power += _dt * _speed;
			if (power > _power)
			{
				power = _power;
			}
		}
		time += 1f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Step3(uint _state, float _dt)
	{
		prepare_length = 0f;
		state = _state;
		if (power == 0f)
		{
			working_length = 0.9375f;
			power = 0.9999f;
		}
		else
		{
			working_length = 0f;
			power = 0f;
		}
		time += 1f;
	}
}
