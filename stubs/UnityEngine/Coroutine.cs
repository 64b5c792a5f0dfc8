// Stand-in (plain) for the Unity engine: yield instructions and the coroutine runner (waits on null, WaitForSeconds, WWW, AsyncOperation, Coroutine, IEnumerator).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// progress is only 0 or 1 here, unlike Unity, which also reports values in between while
		/// the operation runs.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour m_owner;
		readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		object m_wait;
		float m_until;
		internal int m_frame;
		internal bool m_done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_owner = owner; m_stack.Push(routine); }

		internal bool Alive { get { return !m_done && !m_owner.m_destroyed; } }

		internal bool Ready
		{
			get
			{
				switch (m_wait)
				{
					case WaitForSeconds _: return Time.time >= m_until;
					case WWW w: return w.isDone;
					case AsyncOperation a: return a.isDone;
					case Coroutine c: return c.m_done;
					default: return true;
				}
			}
		}

		internal void Step()
		{
			m_frame = Time.frameCount;
			while (true)
			{
				IEnumerator top = m_stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { StandInPlayer.Report(e, m_owner.GetType().Name + " coroutine"); m_done = true; return; }
				if (!more)
				{
					m_stack.Pop();
					if (m_stack.Count == 0) { m_done = true; return; }
					continue;
				}
				m_wait = top.Current;
				if (m_wait is IEnumerator nested) { m_stack.Push(nested); continue; }
				if (m_wait is WaitForSeconds ws) m_until = Time.time + ws.m_seconds;
				return;
			}
		}
	}
}
