/*
 * RealProxy wrapped around a MarshalByRefObject that runs calls on the wrapped object directly.
 * Field reads and writes are handled by reflection, searching the object's type and then its base
 * types for the named instance field, public or not. Every other call message is forwarded through
 * RemotingServices.ExecuteMessage.
 */
namespace Autodesk.AutoCAD.LayerManager
{
	using System;
	using System.Reflection;
	using System.Runtime.Remoting.Messaging;
	using System.Runtime.Remoting.Proxies;
	using System.Runtime.Remoting;
	internal class Tracer : RealProxy
	{
		public Tracer (MarshalByRefObject o) : base (o.GetType())
		{
			this.AttachServer(o);
		}

		public override IMessage Invoke (IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage) msg;
			// For a field write, InArgs[1] holds the field name and InArgs[2] the new value.
			if (call.MethodName == "FieldSetter")
			{
				Type objType = GetUnwrappedServer().GetType();
				FieldInfo finfo = null;
				while (finfo == null)
				{
					finfo = objType.GetField ((string) call.InArgs[1],
						 BindingFlags.Public | 
						 BindingFlags.NonPublic | 
						 BindingFlags.Instance);
					// Moves up one base type per pass, so a field declared in a base class is
					// found after the derived types have been searched.
					objType = objType.BaseType;
				}
				finfo.SetValue (GetUnwrappedServer(), call.InArgs[2]);
				return new ReturnMessage (null, call.InArgs, 0, call.LogicalCallContext, call);
			}
			 
			if (call.MethodName == "FieldGetter")
			{
				Type objType = GetUnwrappedServer().GetType();
				FieldInfo finfo = null;
				while (finfo == null)
				{
					finfo = objType.GetField ((string) call.InArgs[1],
						 BindingFlags.Public | 
						 BindingFlags.NonPublic | 
						 BindingFlags.Instance);
					objType = objType.BaseType;
				}
				Object value = finfo.GetValue (GetUnwrappedServer());
				 
				// The read value is written into the third argument slot, and the return message
				// reports one out argument.
				object[] outargs = call.InArgs;
				outargs[2] = value;
				return new ReturnMessage (null, outargs, 1, call.LogicalCallContext, call);
			}
		
			IMethodReturnMessage ret = RemotingServices.ExecuteMessage (this.GetUnwrappedServer (), call);
		return ret;
	}
	}
}
