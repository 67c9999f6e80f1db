/*
 * Packs XML files into a zip package and unpacks a package into a folder, using the Ionic.Zip
 * library. Every failure reaches the caller as an ArgumentException with a Portuguese message.
 */
using System;
using System.IO;

namespace SFVMobile.RegraNegocio
{
    public class Compressao
    {
        public void ComprimirPacote(string Diretorio, string PathPacote)
        {
            // A missing source folder is reported at once, before any zip object is created.
            if (Directory.Exists(Diretorio))
            {
                using (Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile())
                {
                    try
                    {
                        // Only the *.xml files directly inside the folder are packed; subfolders
                        // are not searched.
                        string[] arquivos = Directory.GetFiles(Diretorio, "*.xml");
                        //Percorrendo todos os arquivos da pasta
                        foreach (string item in arquivos)
                        {
                            // Passing "\\" as the path inside the archive keeps the source
                            // folder's disk path out of the entry names.
                            zipFile.AddFile(item, "\\");
                        }
                        // PathPacote is appended to the folder of the running assembly, so it is
                        // read as relative to the program folder.
                        zipFile.Save(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\" + PathPacote);
                    }
                    catch (Exception ex)
                    {
                        // Any failure while listing, adding or saving is rewrapped with the
                        // original message appended on a new line.
                        throw new ArgumentException("Pacote não pode ser criado." + System.Environment.NewLine + ex.Message);
                    }
                }
            }
            else
            {
                throw new ArgumentException("Diretório não encotrado.");
            }
        }
        public void DescomprimirPacote(string PathPacote, string Diretorio)
        {
            // Unlike ComprimirPacote, PathPacote is used exactly as given and is not joined to the
            // program folder.
            if (File.Exists(PathPacote))
            {
                // This is set to false when the missing destination cannot be created, and the
                // method then fails with the "not found" message.
                bool dirvalido = true;
                //Verifica a pasta destino, se não existir é criada.
                if (!Directory.Exists(Diretorio))
                {
                    try { Directory.CreateDirectory(Diretorio); }
                    catch { dirvalido = false; }
                }

                if (dirvalido)
                {
                    try
                    {
                        using (Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile(PathPacote))
                        {
                            // Files already in the destination are overwritten without asking.
                            try { zipFile.ExtractAll(Diretorio, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently); }
                            catch { throw new ArgumentException("Não foi possível concluir a descompressão do pacote."); }
                        }
                    }
                    catch (ArgumentException) { throw; }
                    catch { throw new ArgumentException("Pacote de Dados Inválido."); }
                }
                else
                {
                    throw new ArgumentException("Diretório de Destino de Dados não encontrado.");
                }
            }
            else
            {
                throw new ArgumentException("Pacote de Dados Não Encontrado.");
            }
        }
    }
}
