/*
 * Loads assemblies and calls their methods by reflection. RunScript looks for a public static
 * entry method in an assembly it is given. GetClassReference loads an assembly from a path and
 * keeps it in AssemblyReferences, then creates one instance of the named class and keeps it in
 * ClassReferences under the key "path|class". The InvokeMethod overloads call methods on that kept
 * instance. InvokeMethodSlow does the same lookup with no caching: each call loads the assembly
 * and creates a new instance.
 */
using System;
using System.Collections;
using System.Reflection;

namespace bOS.CLR
{
	/// <summary>
	/// Thrown by RunScript when no type in the assembly's first module has the requested entry
	/// method.
	/// </summary>
	public class AssemblyError : System.Exception
	{
        public AssemblyError(string sError)
            : base(sError)
        {
        }
    }

    /// <summary>
    /// Pairs a class's Type with the single instance that GetClassReference created for it, so
    /// InvokeMethod can call members without looking the type up again.
    /// </summary>
    public class DynaClassInfo
    {
        public Type type;
        public Object  ClassObject;

        public DynaClassInfo()
        {
        }

        public DynaClassInfo(Type t, Object c)
        {
            type = t;
            ClassObject = c;
        }
    }
	
	public class AssemblyManager
	{
		public static Hashtable AssemblyReferences = new Hashtable();
        public static Hashtable ClassReferences = new Hashtable();
	
        public AssemblyManager()
        {

        }

        /// <summary>
        /// Returns -1 without calling anything when assembly is null. Only the first module's types
        /// are searched, and the method is invoked with no arguments, so it must take no
        /// parameters.
        /// </summary>
        public static int RunScript(Assembly assembly, string entryPoint)
        {
            try
            {
                if (assembly != null)
                {
                    Module[] modules = assembly.GetModules(false);
                    Type[] myTypes = modules[0].GetTypes();

                    foreach (Type t in myTypes)
                    {
                        // The first type in GetTypes order that has a public static method of this
                        // name wins. GetMethod throws AmbiguousMatchException if that type has
                        // more than one overload with the name.
                        MethodInfo mi = t.GetMethod(entryPoint, BindingFlags.Static | BindingFlags.Public);

                        if (mi != null)
                        {
                            // A method whose return type is not Int32, such as a void method, is
                            // still run, but its result is discarded and -1 comes back.
                            if (mi.ReturnType.Name != "Int32")
                            {
                                mi.Invoke(null, null);

                                return -1;
                            }

                            return ((int)(mi.Invoke(null, null)));
                        }
                    }

                    throw new AssemblyError("Dot Net Script Engine could not find the public static " + entryPoint + " entry function to execute");
                }
            }
            catch (System.Exception)
            {
                throw;
            }

            return -1;
        }


        /// <summary>
        /// Needs a public parameterless constructor on the class. ClassName must equal the type's
        /// FullName, for example "Ns.MyClass". The method is found by name and by the types of
        /// args.
        /// </summary>
        public static Object InvokeMethodSlow(String AssemblyName, String ClassName, String MethodName, Object [] args)
        {
            Assembly As = Assembly.LoadFrom(AssemblyName);
            Type [] myTypes = As.GetTypes();

            foreach (Type t in myTypes)
            {
                if ((t.IsClass) && (t.FullName.CompareTo(ClassName) == 0))
                {
                    Object o = Activator.CreateInstance(t);
                    Object result = t.InvokeMember(MethodName, BindingFlags.InvokeMethod, null, o, args);
                    return result;
                }

            }

            throw new System.Exception("could not invoke method");
        }

        /// <summary>
        /// Assemblies are cached by path, classes by path and class name.
        /// </summary>
        public static DynaClassInfo GetClassReference(String AssemblyName, String ClassName)
        {
            // For example, "a.dll" and "Ns.C" give the key "a.dll|Ns.C".
            String ClassKey = AssemblyName + "|" + ClassName;
            if(ClassReferences.ContainsKey(ClassKey) == false)
            {
                Assembly As = null;
                // The assembly cache is keyed by the path text exactly as passed, so "a.dll" and
                // ".\a.dll" make two separate entries.
                if (AssemblyReferences.ContainsKey(AssemblyName) == false)
                {
                    As = Assembly.LoadFrom(AssemblyName);
                    AssemblyReferences.Add( AssemblyName, As);
                }
                else
				{
					As = (Assembly)AssemblyReferences[AssemblyName];
				}

				Type [] myTypes = As.GetTypes();

                foreach (Type t in myTypes)
                {
                    if ((t.IsClass) && (t.FullName.CompareTo(ClassName) == 0))
                    {
                        DynaClassInfo ci = new DynaClassInfo(t, Activator.CreateInstance(t));
                        // This single instance is shared by every later InvokeMethod call for the
                        // same path and class.
                        ClassReferences.Add( ClassKey, ci );
                        return ci;
                    }

                }

                // If no class matches, nothing is added to ClassReferences, but the assembly stays
                // in AssemblyReferences.
                throw new System.Exception("could not instantiate class");
            }

            return (DynaClassInfo)ClassReferences[ClassKey];
        }

        /// <summary>
        /// Instance methods run on the shared cached object, so they see any state that earlier
        /// calls left in its fields.
        /// </summary>
        public static Object InvokeMethod(DynaClassInfo ci, String MethodName, Object [] args)
        {
            Object o = ci.type.InvokeMember(MethodName, BindingFlags.InvokeMethod, null, ci.ClassObject, args);
            return o;
        }

        /// <summary>
        /// The first call for a given path and class loads the assembly and creates the instance;
        /// later calls reuse both from the caches.
        /// </summary>
        public static Object InvokeMethod(String AssemblyName, String ClassName, String MethodName, Object [] args)
        {
            DynaClassInfo ci = AssemblyManager.GetClassReference(AssemblyName, ClassName);

            Object result = InvokeMethod(ci, MethodName, args);
            return result;
        }
    }
}
