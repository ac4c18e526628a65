namespace Velvino.Util;

using System;
using System.Threading;

/// <summary>
/// Collects garbage on a fixed interval once started.
/// </summary>
public class GCUtils : IDisposable
{
	private readonly int _interval;
	private Timer _timer;

	public GCUtils(int interval)
	{
		_interval = interval;
	}

	public void Start()
	{
		_timer = new Timer(delegate { GC.Collect(); }, null, _interval, _interval);
	}

	public void Dispose()
	{
		if (_timer != null)
		{
			_timer.Dispose();
		}
	}
}
