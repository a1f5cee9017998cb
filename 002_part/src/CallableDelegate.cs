/*
 * Lets a delegate be called as a Boo callable: Call passes the argument array to DynamicInvoke,
 * and equality and hash code follow the wrapped delegate.
 */
using System;

public class CallableDelegate : Boo.Lang.ICallable
{
    private readonly Delegate target;

    public CallableDelegate(Delegate target) {
        this.target = target;
    }

    public object Call(object[] args) {
        return target.DynamicInvoke(args);
    }

    public override bool Equals(object other) {
        return other is CallableDelegate && target.Equals(((CallableDelegate)other).target);
    }

    public override int GetHashCode() {
        return target.GetHashCode();
    }
}
