using System;

/// <summary>
/// Wraps a parameterless method so it can be passed where a Boo.Lang.ICallable callback is
/// expected, e.g. (ICallable) new tDC(this.dialogDone).
/// </summary>
public class tDC
{
	private Action callback;
	
	public tDC(Action callback)
	{
		this.callback = callback;
	}
	
	public static implicit operator Boo.Lang.ICallable(tDC d)
	{
		return new Boo.Lang.ICallable(d.callback);
	}
}
