/*
 * Maps an integer id to a newly created object, wraps it in a GC handle and returns that handle as
 * a pointer-sized value. GetUnityType is the only entry point. One switch picks a class from the
 * Types namespace by id and builds it with its parameterless constructor. It then allocates a
 * normal GCHandle so the garbage collector keeps the object alive, and turns the handle into an
 * IntPtr with GCHandle.ToIntPtr. No state is kept between calls, so call order does not matter,
 * but each non-zero result stays alive until its receiver frees the handle.
 */
using System;
using System.Runtime.InteropServices;


using Types = UnityEngine.Internal.Types;

namespace UnityEngine.Internal 
{
	/// <summary>
	/// Static class with no fields. Nothing is cached or shared between calls, so each call's
	/// result depends only on the id passed in.
	/// </summary>
	public static class UnityTypeFactory 
	{
	    /// <summary>
	    /// Returns GCHandle.ToIntPtr of a fresh normal handle to a new object for a known id, and
	    /// IntPtr.Zero otherwise. The caller owns every non-zero result. The object cannot be
	    /// collected until GCHandle.FromIntPtr(result).Free() is called, so each returned value
	    /// must be freed exactly once. Freeing it twice, or using it after freeing, is invalid. The
	    /// object can be read back with GCHandle.FromIntPtr(result).Target and a cast to the
	    /// matching class.
	    /// </summary>
	    public static IntPtr GetUnityType(int id) 
		{
	        // Exact-match switch over the consecutive ids 4310 through 4468 inclusive, which is
	        // 4468 - 4310 + 1 = 159 cases. Each case names the class whose suffix equals its id.
	        // Any value not listed, including negatives and zero, drops to the default branch.
	        switch (id) 
			{
		        // Worked example: GetUnityType(4310) builds one UnityTypeHandle4310, allocates a
		        // handle to it and returns that handle's integer form. Calling it again with 4310
		        // creates a second object and a second handle, and the returned value is a
		        // different one. Both results must be freed separately, or both objects stay alive
		        // indefinitely.
		        case 4310: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4310()));
		        // The cases are independent and their order has no effect, because each id appears
		        // once. C# rejects duplicate case labels at build time, so adding a new id that
		        // repeats an existing one fails to build rather than silently shadowing it.
		        case 4311: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4311()));
		        case 4312: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4312()));
		        case 4313: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4313()));
		        case 4314: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4314()));
		        case 4315: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4315()));
		        case 4316: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4316()));
		        case 4317: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4317()));
		        case 4318: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4318()));
		        case 4319: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4319()));
		        case 4320: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4320()));
		        case 4321: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4321()));
		        case 4322: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4322()));
		        case 4323: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4323()));
		        case 4324: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4324()));
		        case 4325: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4325()));
		        case 4326: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4326()));
		        case 4327: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4327()));
		        case 4328: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4328()));
		        case 4329: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4329()));
		        case 4330: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4330()));
		        case 4331: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4331()));
		        case 4332: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4332()));
		        case 4333: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4333()));
		        case 4334: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4334()));
		        case 4335: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4335()));
		        case 4336: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4336()));
		        case 4337: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4337()));
		        case 4338: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4338()));
		        case 4339: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4339()));
		        case 4340: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4340()));
		        case 4341: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4341()));
		        case 4342: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4342()));
		        case 4343: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4343()));
		        case 4344: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4344()));
		        case 4345: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4345()));
		        case 4346: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4346()));
		        case 4347: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4347()));
		        case 4348: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4348()));
		        case 4349: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4349()));
		        case 4350: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4350()));
		        case 4351: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4351()));
		        case 4352: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4352()));
		        case 4353: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4353()));
		        case 4354: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4354()));
		        case 4355: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4355()));
		        case 4356: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4356()));
		        case 4357: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4357()));
		        case 4358: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4358()));
		        case 4359: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4359()));
		        case 4360: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4360()));
		        case 4361: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4361()));
		        case 4362: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4362()));
		        case 4363: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4363()));
		        case 4364: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4364()));
		        case 4365: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4365()));
		        case 4366: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4366()));
		        case 4367: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4367()));
		        case 4368: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4368()));
		        case 4369: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4369()));
		        case 4370: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4370()));
		        case 4371: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4371()));
		        case 4372: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4372()));
		        case 4373: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4373()));
		        case 4374: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4374()));
		        case 4375: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4375()));
		        case 4376: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4376()));
		        case 4377: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4377()));
		        case 4378: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4378()));
		        case 4379: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4379()));
		        case 4380: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4380()));
		        case 4381: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4381()));
		        case 4382: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4382()));
		        case 4383: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4383()));
		        case 4384: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4384()));
		        case 4385: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4385()));
		        // The returned IntPtr identifies the handle, not the object's memory. A normal
		        // GCHandle keeps the object reachable but does not pin it, so the collector may
		        // still move it. The value is only meaningful when passed back through
		        // GCHandle.FromIntPtr, never when read as an address.
		        case 4386: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4386()));
		        case 4387: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4387()));
		        case 4388: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4388()));
		        case 4389: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4389()));
		        case 4390: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4390()));
		        case 4391: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4391()));
		        case 4392: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4392()));
		        case 4393: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4393()));
		        case 4394: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4394()));
		        case 4395: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4395()));
		        case 4396: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4396()));
		        case 4397: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4397()));
		        case 4398: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4398()));
		        case 4399: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4399()));
		        case 4400: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4400()));
		        case 4401: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4401()));
		        case 4402: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4402()));
		        case 4403: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4403()));
		        case 4404: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4404()));
		        case 4405: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4405()));
		        case 4406: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4406()));
		        case 4407: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4407()));
		        case 4408: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4408()));
		        case 4409: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4409()));
		        case 4410: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4410()));
		        case 4411: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4411()));
		        case 4412: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4412()));
		        case 4413: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4413()));
		        case 4414: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4414()));
				// Each class named in a case must be reachable through the Types alias and must
				// have an accessible parameterless constructor, because every case builds its
				// object with new and no arguments.
				case 4415: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4415()));
				case 4416: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4416()));
				case 4417: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4417()));
				case 4418: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4418()));
				case 4419: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4419()));
				case 4420: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4420()));
				case 4421: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4421()));
				case 4422: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4422()));
				case 4423: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4423()));
				case 4424: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4424()));
				case 4425: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4425()));
				case 4426: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4426()));
				case 4427: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4427()));
				case 4428: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4428()));
				case 4429: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4429()));
				case 4430: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4430()));
				case 4431: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4431()));
				case 4432: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4432()));
				case 4433: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4433()));
				case 4434: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4434()));
				case 4435: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4435()));
				// If a constructor throws, the exception leaves GetUnityType before GCHandle.Alloc
				// runs. In that case no handle exists and the caller has nothing to free.
				case 4436: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4436()));
				case 4437: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4437()));
				case 4438: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4438()));
				case 4439: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4439()));
				case 4440: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4440()));
				case 4441: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4441()));
				case 4442: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4442()));
				case 4443: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4443()));
				case 4444: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4444()));
				case 4445: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4445()));
				case 4446: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4446()));
				case 4447: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4447()));
				case 4448: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4448()));
				case 4449: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4449()));
				case 4450: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4450()));
				case 4451: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4451()));
				case 4452: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4452()));
				case 4453: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4453()));
				case 4454: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4454()));
				case 4455: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4455()));
				// Each case allocates exactly one object and one handle, and reads no shared
				// state. Concurrent calls therefore only produce separate objects and separate
				// handles.
				case 4456: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4456()));
				case 4457: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4457()));
				case 4458: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4458()));
				case 4459: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4459()));
				case 4460: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4460()));
				case 4461: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4461()));
				case 4462: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4462()));
				case 4463: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4463()));
				case 4464: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4464()));
				case 4465: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4465()));
				case 4466: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4466()));
				case 4467: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4467()));
				// Last mapped id. GetUnityType(4469) matches no case and returns IntPtr.Zero, so
				// supporting a further id means adding a case for it here.
				case 4468: return GCHandle.ToIntPtr(GCHandle.Alloc(new Types.UnityTypeHandle4468()));
	            // Unmatched ids such as 4309 or 4469 allocate nothing and return IntPtr.Zero.
	            // Callers should compare the result with IntPtr.Zero before using it, because
	            // GCHandle.FromIntPtr throws InvalidOperationException when given a zero pointer.
	            default: return IntPtr.Zero;
	        }
	    }
	}
}
