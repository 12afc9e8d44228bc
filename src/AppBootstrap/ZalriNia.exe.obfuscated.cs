/*
 * Installs an AppDomain.AssemblyResolve handler before the lucky-draw program's entry point runs,
 * so that assemblies the runtime cannot find are supplied either from those already loaded or from
 * manifest resources inside this assembly. Startup calls Register from both its static constructor
 * and Main, and a static flag makes every call after the first do nothing. On each resolve, the
 * handler takes a lock on a shared cache and returns a cached or already loaded match if there is
 * one. Otherwise it reads the matching embedded resource and loads it from memory, or copies it to
 * a temp file and loads that if the in-memory load fails. It returns null when nothing matches or
 * an error occurs.
 */
namespace AppBootstrap {
    internal class ModuleInitializer {
        private static bool pending;

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        internal static void Initialize() {
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        public ModuleInitializer() {
        }

        [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
        static ModuleInitializer() {
        }
    }
}
namespace AssemblyLoading {
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;

    internal class EmbeddedAssemblyResolver {

        [MethodImpl( MethodImplOptions.NoInlining )]
        internal static void Register() {

            // Without this flag the handler would be subscribed once per call, and Startup calls
            // Register twice.
            if ( !registered ) {
                registered = true;
                AppDomain domain = AppDomain.CurrentDomain;
                domain.AssemblyResolve += new ResolveEventHandler( OnAssemblyResolve );
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        private static System.Reflection.Assembly OnAssemblyResolve( object sender, ResolveEventArgs e ) {

            // The cache table doubles as the lock, so concurrent resolve events run one at a time
            // and the lookups and Add calls below cannot race; lockTaken makes the finally block
            // release only a lock that was actually acquired.
            Hashtable syncRoot = loadedAssemblies;
            bool lockTaken = false;
            try {
                Monitor.Enter( syncRoot, ref lockTaken );
                string fullName = e.Name.Trim();
                object cached = loadedAssemblies[fullName];
                if ( cached != null ) {
                    return (Assembly) cached;
                }

                try {
                    string shortName = GetShortName( fullName );
                    Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                    foreach ( Assembly x in assemblies ) {
                        if ( x.GetName().Name.ToUpper() == shortName.ToUpper() ) {
                            return x;
                        }
                    }
                }
                catch {
                }

                try {
                    // This is a process-wide static setting and stays set after the handler
                    // returns.
                    RSACryptoServiceProvider.UseMachineKeyStore = true;
                    string name = GetShortName( fullName );
                    byte[] nameBytes = Encoding.Unicode.GetBytes( name );
                    // The resource name is a fixed table prefix followed by the Base64 form of a
                    // hash of the short name's UTF-16 bytes.
                    string resourceName = ObfuscatorRuntime.StringTable.GetString( 50606 ) + Convert.ToBase64String( ObfuscatorRuntime.StringTable.ComputeHash( nameBytes ) );
                    System.IO.Stream stream = typeof( EmbeddedAssemblyResolver ).Assembly.GetManifestResourceStream( resourceName );
                    // A missing resource falls through to return null.
                    if ( stream != null ) {
                        try {
                            System.IO.BinaryReader reader = new System.IO.BinaryReader( stream );
                            reader.BaseStream.Position = 0L;
                            byte[] data = new byte[stream.Length];
                            reader.Read( data, 0, data.Length );
                            reader.Close();
                            bool loadFromFile = false;
                            System.Reflection.Assembly assembly = null;
                            // Only FileLoadException and BadImageFormatException switch to the
                            // disk fallback; any other exception reaches the catch below, and the
                            // method returns null.
                            try {
                                assembly = Assembly.Load( data );
                            }
                            catch ( System.IO.FileLoadException ) {
                                loadFromFile = true;
                            }
                            catch ( System.BadImageFormatException ) {
                                loadFromFile = true;
                            }
                            if ( loadFromFile ) {
                                // Each embedded assembly gets its own temp folder named after its
                                // resource name, holding a file named after the short name plus a
                                // table suffix.
                                string folder = System.IO.Path.Combine( System.IO.Path.GetTempPath(), resourceName );
                                string filePath = System.IO.Path.Combine( folder, name + ObfuscatorRuntime.StringTable.GetString( 50638 ) );
                                // The file is written if it is missing or if this process has not
                                // yet written it, so a copy left by an earlier run is overwritten
                                // once per process and then reused. The path is recorded before
                                // writing, so a failed write is not retried.
                                if ( !System.IO.File.Exists( filePath ) || !writtenFiles.ContainsKey( filePath ) ) {
                                    try {
                                        writtenFiles[filePath] = null;
                                        if ( !System.IO.Directory.Exists( System.IO.Path.GetDirectoryName( filePath ) ) ) {
                                            System.IO.Directory.CreateDirectory( System.IO.Path.GetDirectoryName( filePath ) );
                                        }
                                        System.IO.FileStream output = new System.IO.FileStream( filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write );
                                        output.Write( data, 0, data.Length );
                                        output.Close();
                                    }
                                    catch {
                                    }
                                }
                                // Write errors were ignored above, so this loads whatever is on
                                // disk; if the file is absent, it throws and the method returns
                                // null.
                                assembly = Assembly.LoadFile( filePath );
                                // Add throws on a duplicate key, but the cache check under the
                                // same lock ensures that fullName is absent here.
                                loadedAssemblies.Add( fullName, assembly );
                            }
                            else {
                                loadedAssemblies.Add( fullName, assembly );
                            }
                            return assembly;
                        }
                        catch ( Exception ) {
                        }
                    }
                    return null;
                }
                catch ( Exception ) {
                    return null;
                }
            }
            finally {
                if ( lockTaken ) {
                    Monitor.Exit( syncRoot );
                }
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        private static string GetShortName( string assemblyName ) {

            string name = assemblyName.Trim();
            int i = name.IndexOf( ',' );
            if ( i >= 0 ) {
                name = name.Substring( 0, i );
            }
            return name;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public EmbeddedAssemblyResolver() {
        }

        /// <summary>
        /// Maps each requested full name to its loaded assembly, and also serves as the resolver's
        /// lock.
        /// </summary>
        private static Hashtable loadedAssemblies = new Hashtable();
        /// <summary>
        /// Paths of temp files written by this process; only the keys are used.
        /// </summary>
        private static Hashtable writtenFiles = new Hashtable();
        private static bool registered = false;
    }
}
internal class Startup {

    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    [System.STAThread]
    private static void Main() {
        // The static constructor has already registered the handler, so this call finds the flag
        // set and returns.
        AssemblyLoading.EmbeddedAssemblyResolver.Register();
        Obremex.LuckyDraw.Program.Main();
    }

    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    static Startup() {
        // Runs when the type is initialized, so the handler is added before Main's body starts.
        AssemblyLoading.EmbeddedAssemblyResolver.Register();
    }
}
internal class SwitchMaps {
    internal static System.Collections.Generic.Dictionary<string, int> First;
    internal static System.Collections.Generic.Dictionary<string, int> Second;
}
