using System;
using System.IO;
using Xunit;

namespace SFVMobile.Tests
{
    /// <summary>
    /// Every test that touches sfvmobile.sdf starts with Novo, which copies the empty database the
    /// build leaves in the tests' output (sfvmobile.vazio.sdf) over it (shadow copying is off, so
    /// every assembly runs from that folder). Such test classes join the "Banco" collection, so they never run at the same time.
    /// </summary>
    [CollectionDefinition("Banco", DisableParallelization = true)]
    public class BancoTeste
    {
        public static void Novo()
        {
            string pasta = AppDomain.CurrentDomain.BaseDirectory;
            File.Copy(Path.Combine(pasta, "sfvmobile.vazio.sdf"), Path.Combine(pasta, "sfvmobile.sdf"), true);
        }
    }
}
