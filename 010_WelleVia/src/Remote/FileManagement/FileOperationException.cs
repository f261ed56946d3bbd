/*
 * Describes a failed file operation, with one factory method per failure kind that supplies a
 * translated or formatted message. The protected constructor makes callers go through these
 * factories. Path falls back to a placeholder when no path was given.
 */
using WelleVia.Exceptions;
using WelleVia.Translation;
using System;

namespace WelleVia.Remote.FileManagement
{
	public class FileOperationException : BaseException
	{
		private readonly string path;

		public string Path
		{
			get
			{
				if ( !String.IsNullOrEmpty( path ) )
					return path;

				return "<Unknown>";
			}
		}

		/// <summary>
		/// The path goes both to the base constructor and to the field that Path reads.
		/// </summary>
		protected FileOperationException( string message, string path, Exception inner = null ) : base( message, path, inner )
		{
			this.path = path;
		}

		public static FileOperationException CreateFileExistsError( string path, Exception inner = null )
		{
			return new FileOperationException( WelleViaTranslation.ErrFileAlreadyExist( ), path, inner );
		}

		public static FileOperationException CreateCantDetermineFileTypeError( string remotePath, Exception inner = null )
		{
			return new FileOperationException( WelleViaTranslation.ErrCantDetermineFileType( ), remotePath, inner );
		}

		public static FileOperationException CreateUnsupportedFileTypeError( string fileType, Exception inner = null )
		{
			// No path is passed here, so Path on this error always reads as the placeholder.
			return new FileOperationException( String.Format( "File type '{0}' is not supported", fileType ), null, inner );
		}

		public static FileOperationException CreateCurrentDirIsNotSuitableForGivenFileTypeError( string path = null, Exception inner = null )
		{
			return new FileOperationException( WelleViaTranslation.ErrorCurrentDirIsNotSuitableForGivenFileType( ), path, inner );
		}
	}
}
