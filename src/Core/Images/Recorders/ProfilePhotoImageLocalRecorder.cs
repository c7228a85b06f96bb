/*
 * Builds storage paths for a person's profile photo, named after the person id, for example
 * Persons/42/Profiles/42.jpg. The extension comes from Extension when set, or else from the remote
 * file address.
 */
using System;
using System.Configuration;
using System.IO;
using Common.SharedObject.Persons;
using Evrifen.Service.Utilities;

namespace Common.Core.Images.Recorders
{
    public class ProfilePhotoImageLocalRecorder : ImageLocalRecorder
    {
        private readonly Person _person;

        /// <summary>
        /// Leaves FilePath null; only a base64 upload can then supply the extension.
        /// </summary>
        public ProfilePhotoImageLocalRecorder(Person person)
        {
            _person = person;
        }

        /// <summary>
        /// The remote address gives both the download source and a fallback extension.
        /// </summary>
        public ProfilePhotoImageLocalRecorder(Person person, string remoteFile) : base(remoteFile)
        {
            _person = person;
        }       

        public override string GetLocalPathFile()
        {
            return $@"{ConfigurationManager.AppSettings["images-local-location"]}\Persons\{_person.Id}\Profiles\{_person.Id}{GetExtension()}";
        }

        public override string GetPublicPathFile()
        {
            return $@"{ConfigurationManager.AppSettings["images-public-location"]}/Persons/{_person.Id}/Profiles/{_person.Id}{GetExtension()}";
        }

        /// <summary>
        /// Returns ".png" for Extension "png", or the dotted extension of FilePath; it throws when
        /// neither is set.
        /// </summary>
        protected override string GetExtension()
        {
            if (!Utility.IsNullOrEmpty(Extension)) return $".{Extension}";
            if (!Utility.IsNullOrEmpty(FilePath)) return Path.GetExtension(FilePath);

            throw new Exception("missing file extension");
        }

        public override string GetFtpDirectoryPath()
        {
            return $@"{ConfigurationManager.AppSettings["ftp-host"]}/Persons/{_person.Id}/Profiles";
        }

        /// <summary>
        /// Same file name as the local and public paths, under the FTP folder.
        /// </summary>
        public override string GetFtpFilePath()
        {
            return $@"{GetFtpDirectoryPath()}/{_person.Id}{GetExtension()}";
        }
    }
}
