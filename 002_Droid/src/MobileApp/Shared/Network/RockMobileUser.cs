using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using App.Shared.Network.API.Model;
using App.Shared.Utils;
using MobileApp.Shared.Network.API;
using MobileApp.Shared.Network.API.Model;
using Newtonsoft.Json;

namespace MobileApp.Shared.Network
{
    /// <summary>
    /// The signed-in user. Kept on the device as one JSON line in the personal folder, as Settings
    /// is: whether they are signed in, the username, the cached person (with family and groups),
    /// the token with its expiry, and the password.
    /// </summary>
    public class RockMobileUser
    {
        [JsonIgnore]
        public static RockMobileUser Instance { get { return _Instance; } }
        [JsonIgnore]
        private static RockMobileUser _Instance = new RockMobileUser();
        [JsonIgnore]
        private const string USER_FILENAME = "user.dat";

        public bool LoggedIn = false;
        public string UserID;
        /// <summary>
        /// The API hands out no refresh token, so the password is kept for RefreshLogin to sign
        /// in again on the next start. It is cleared by Logout.
        /// </summary>
        public string UserPassword;
        public LoginResponseModel Token;
        public MobileAppPerson Person;

        public delegate void LoginResult(HttpStatusCode statusCode, CoreController.LoginResponse responseEnum);
        public delegate void RefreshLoginResult(bool success);
        public delegate void PersonDataResult(HttpStatusCode statusCode, PersonController.PersonResponse responseEnum);
        public delegate void UpdatePersonResult(HttpStatusCode statusCode, PersonController.UpdatePersonResponse responseEnum);
        public delegate void UpdatePersonPhotoResult(HttpStatusCode statusCode, PersonController.PersonPhotoResponse responseEnum);

        private static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), USER_FILENAME);

        public void SaveToDevice()
        {
            using (var sw = new StreamWriter(FilePath, append: false))
            {
                sw.WriteLine(JsonConvert.SerializeObject(this));
            }
        }

        /// <summary>
        /// A missing, empty or corrupt file leaves the user signed out.
        /// </summary>
        public void LoadFromDevice()
        {
            if (File.Exists(FilePath))
            {
                try
                {
                    var user = JsonConvert.DeserializeObject<RockMobileUser>(File.ReadLines(FilePath).FirstOrDefault() ?? "");
                    if (user != null)
                        CopyValues(user);
                }
                catch
                {
                    // ignored
                }
            }
        }

        private void CopyValues(RockMobileUser rhs)
        {
            LoggedIn = rhs.LoggedIn;
            UserID = rhs.UserID;
            UserPassword = rhs.UserPassword;
            Token = rhs.Token;
            Person = rhs.Person;
        }

        /// <summary>
        /// Signing out is local: the server keeps no session to end.
        /// </summary>
        public void Logout()
        {
            CopyValues(new RockMobileUser());
            SaveToDevice();
        }

        /// <summary>
        /// On Success the user is signed in with the new token. The person is fetched afterwards
        /// with GetPersonData.
        /// </summary>
        public void Login(string username, string password, LoginResult onResult)
        {
            CoreController.Login(username, password, (statusCode, responseEnum, loginModel) =>
            {
                if (responseEnum == CoreController.LoginResponse.Success && loginModel != null)
                {
                    LoggedIn = true;
                    UserID = username;
                    UserPassword = password;
                    Token = loginModel;
                    SaveToDevice();
                }

                onResult(statusCode, responseEnum);
            });
        }

        /// <summary>
        /// Signs in again with the stored username and password, then refreshes Person.
        /// </summary>
        public void RefreshLogin(RefreshLoginResult onResult)
        {
            if (string.IsNullOrEmpty(UserID) || UserPassword == null)
            {
                onResult(false);
                return;
            }

            Login(UserID, UserPassword, (statusCode, responseEnum) =>
            {
                if (responseEnum == CoreController.LoginResponse.Success)
                    GetPersonData((personStatus, personResponse) => onResult(personResponse == PersonController.PersonResponse.Success));
                else
                    onResult(false);
            });
        }

        /// <summary>
        /// Fetches the signed-in person and caches it on Success.
        /// </summary>
        public void GetPersonData(PersonDataResult onResult)
        {
            PersonController.Person((statusCode, responseEnum, personModel) =>
            {
                if (responseEnum == PersonController.PersonResponse.Success && personModel != null)
                {
                    Person = personModel;
                    SaveToDevice();
                }

                onResult(statusCode, responseEnum);
            });
        }

        /// <summary>
        /// Sends the profile fields and caches the person the server hands back.
        /// </summary>
        public void UpdatePerson(string firstName, string lastName, string email, string phoneNumberDigits, DateTime? birthdate, string street, string city, string state, string zip, int? campusId, UpdatePersonResult onResult)
        {
            PersonController.UpdatePerson(firstName, lastName, email, phoneNumberDigits, birthdate, street, city, state, zip, campusId, (statusCode, responseEnum, updatedPerson) =>
            {
                if (responseEnum == PersonController.UpdatePersonResponse.Success && updatedPerson != null)
                {
                    Person = updatedPerson;
                    SaveToDevice();
                }

                onResult(statusCode, responseEnum);
            });
        }

        /// <summary>
        /// Uploads the user's own photo. Person.PhotoURL is updated before the callback, which
        /// re-reads it.
        /// </summary>
        public void UpdatePersonPhoto(MemoryStream imageStream, UpdatePersonPhotoResult onResult)
        {
            PersonController.PersonPhoto(Person?.PrimaryAliasGuid, imageStream, (statusCode, responseEnum, photoUrl) =>
            {
                if (responseEnum == PersonController.PersonPhotoResponse.Success && Person != null)
                {
                    Person.PhotoURL = photoUrl;
                    SaveToDevice();
                }

                onResult(statusCode, responseEnum);
            });
        }

        /// <summary>
        /// The share of the next steps (StepExtensions.NextSteps) the person has done, 0 to 1.
        /// </summary>
        public float GetPersonCompletionPercentage()
        {
            if (Person == null)
                return 0;

            return StepExtensions.NextSteps.Count(step => step.IsComplete(Person)) / (float)StepExtensions.NextSteps.Length;
        }

        public IEnumerable<MobileAppGroup> GetAllGroups()
        {
            return Person?.Groups;
        }

        /// <summary>
        /// The cached group with that guid (null if the person is not in it), and whether the
        /// person leads it.
        /// </summary>
        public MobileAppGroup GetGroup(string groupGuid, out bool canManageGroup)
        {
            var group = Person?.Groups?.FirstOrDefault(g => g.Guid == groupGuid);
            canManageGroup = group?.CanManage ?? false;
            return group;
        }

        public bool HasFullAddress()
        {
            return Person != null && new[] { Person.Street1, Person.City, Person.State, Person.Zip }.All(part => !string.IsNullOrWhiteSpace(part));
        }
    }
}
