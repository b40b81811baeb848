/*
 * Manages the product licence file. ValidLic loads the file and checks it locally with
 * Portable.Licensing, then asks the licence server whether to replace it; the other methods post
 * JSON requests for tokens, trials and PC-id resets. Every path names one file, {ProductSku}.lic
 * in AppDataPath from LanneNexProVersion, and SaveLicence overwrites that file whenever the server
 * returns text containing a closing License tag. Network and file exceptions are caught and turned
 * into a ValidLic whose Message starts with "Error," or into the request's fallback text, so
 * callers read Message instead of catching. LicenceEmail and LicenceToken are set only after a
 * local validation passes.
 */
using Newtonsoft.Json;
using Portable.Licensing;
using Portable.Licensing.Validation;
using System;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Text;
using System.IO;

namespace LanneNex.Licensing
{
    public static class Lic
    {
        /// <summary>
        /// Base address for every HttpClient below. It is read once when the class is first used,
        /// so later changes to the setting are not seen.
        /// </summary>
        private static readonly string licEndPoint = Settings1.Default.LICENSE_SERVER_URL;

        /// <summary>
        /// Private setters, assigned only in ValidLic after validation succeeds, so both stay null
        /// until a licence has passed the local checks.
        /// </summary>
        public static string LicenceEmail { get; private set; }
        public static string LicenceToken { get; private set; }

        /// <summary>
        /// Returns a ValidLic that describes the local licence. On failure Message holds the first
        /// validation failure or an error and Lic is not filled from the file; on success Lic and
        /// Expiry are filled and the server's changeover answer may replace the whole result. The
        /// method runs synchronously and blocks on the server call.
        /// </summary>
        public static ValidLic ValidLic()
        {
            try
            {
                var path = LanneNexProVersion.AppDataPath;
                var filePath = Path.Combine(path, string.Format("{0}.lic", LanneNexProVersion.ProductSku));
                var validLic = new ValidLic();
                validLic.ProductSku = LanneNexProVersion.ProductSku;
                // A missing folder or file is reported rather than thrown: Lic is empty and Expiry
                // is left unset.
                if (!Directory.Exists(path) || !File.Exists(filePath))
                {
                    validLic.Lic = "";
                    validLic.Message = "No licence found";
                    return validLic;
                }

                var readText = File.ReadAllText(filePath);
                var licence = License.Load(readText);
                // The expiry date is checked only for Trial and Standard licences. Every licence
                // must carry a ProductSku attribute equal to the current SKU and a signature that
                // verifies with the key in its own PublicKey attribute. Failures are collected
                // into a list, not thrown.
                var validationFailures = licence
                    .Validate()
                    .ExpirationDate()
                        .When(lic => lic.Type == LicenseType.Trial || lic.Type == LicenseType.Standard)
                    .And()
                    .AssertThat(
                        lic => lic.AdditionalAttributes.Get("ProductSku") == validLic.ProductSku,
                        new GeneralValidationFailure()
                        {
                            Message = "Incorrect Platform.",
                            HowToResolve = "Need licence for correct platform"
                        })
                    .And()
                    .Signature(licence.AdditionalAttributes.Get("PublicKey"))
                    .AssertValidLicense()
                    .ToList();
                // Only the first failure's message is reported, and Lic is left unassigned on this
                // path.
                if (validationFailures.Count > 0)
                {
                    validLic.Message = validationFailures[0].Message;
                    return validLic;
                }
                else
                {
                    validLic.Lic = licence.ToString();
                    validLic.Expiry = licence.Expiration;
                    LicenceEmail = licence.Customer.Email;
                    LicenceToken = licence.Id.ToString();

                    // Task.Run followed by .Result blocks this thread until the changeover request
                    // ends, which can take up to the 60-second client timeout. ServerChangeOver
                    // catches its own exceptions, so a failure normally arrives as a ValidLic with
                    // an error Message rather than as a faulted task.
                    var serverLic = System.Threading.Tasks.Task.Run(async () => await ServerChangeOver(validLic));
                    // If the task has already faulted, its AggregateException is rethrown here and
                    // handled by the outer catch.
                    if (serverLic.IsFaulted)
                    {
                        if (serverLic.Exception != null)
                        {
                            throw serverLic.Exception;
                        }
                    }
                    var newLic = serverLic.Result;
                    // A server answer with no licence text, including the empty Lic that
                    // ServerChangeOver returns on error, keeps the locally validated result. Any
                    // other answer replaces it wholesale, including its Message and Expiry.
                    if (!string.IsNullOrEmpty(newLic.Lic))
                    {
                        // Only text containing a closing License tag is written to disk; other
                        // non-empty text still replaces the returned result.
                        if (!string.IsNullOrEmpty(newLic.Lic) && newLic.Lic.Contains("</License>"))
                        {
                            SaveLicence(newLic.Lic);
                        }
                        validLic = newLic;
                    }
                    return validLic;
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from reading, parsing, validating or the server call,
                // gives an empty Lic plus the exception message.
                var validLic = new ValidLic();
                validLic.Lic = "";
                validLic.Message = string.Format("Error, {0}", ex.Message);
                return validLic;
            }
        }
        
        /// <summary>
        /// Sends the local licence, the given vendor client id, this machine's FingerPrint value
        /// and a virtual-machine flag to the validlic endpoint, then returns the server's ValidLic.
        /// It needs both the licence file and a non-empty vendorClientId. The file is parsed here
        /// but not validated.
        /// </summary>
        public static async Task<ValidLic> ServerLic(string vendorClientId)
        {
            try
            {
                var path = LanneNexProVersion.AppDataPath;
                var filePath = Path.Combine(path, string.Format("{0}.lic", LanneNexProVersion.ProductSku));
                var validLic = new ValidLic();
                validLic.ProductSku = LanneNexProVersion.ProductSku;
                if (!Directory.Exists(path) || !File.Exists(filePath))
                {
                    validLic.Lic = "";
                    validLic.Message = "No licence found";
                    return validLic;
                }

                if (string.IsNullOrEmpty(vendorClientId))
                {
                    validLic.Lic = "";
                    validLic.Message = "Missing vendorClientId";
                    return validLic;
                }

                // The licence is sent as licence.ToString(), and the server's reply is compared
                // with that same string before anything is saved.
                var readText = File.ReadAllText(filePath);
                var licence = License.Load(readText);
                validLic.Lic = licence.ToString();
                validLic.VendorClientId = vendorClientId;
                validLic.PCId = FingerPrint.Value();
                validLic.Virtual = IsVirtual();
                
                // Stays a new ValidLic when the status code is not a success, so in that case the
                // caller gets an object with nothing filled in by the server.
                var serverLic = new ValidLic();
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(licEndPoint);
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var content = new StringContent(JsonConvert.SerializeObject(validLic), Encoding.UTF8, "application/json");
                    // The relative path is resolved against BaseAddress, so a LICENSE_SERVER_URL
                    // that has a path but no trailing slash would lose its last segment.
                    var response = await client.PostAsync("api/licence/validlic/", content);
                    if (response.IsSuccessStatusCode)
                    {
                        var data = await response.Content.ReadAsStringAsync();
                        serverLic = JsonConvert.DeserializeObject<ValidLic>(data);
                    }
                }

                // The server's licence is written only when it contains a closing License tag and
                // differs from what was sent, so an unchanged licence causes no file write.
                if (!string.IsNullOrEmpty(serverLic.Lic) && serverLic.Lic.Contains("</License>") && serverLic.Lic != validLic.Lic)
                {
                    SaveLicence(serverLic.Lic);
                }
                return serverLic;
            }
            catch (Exception ex)
            {
                var lic = new ValidLic();
                lic.Lic = "";
                lic.Message = string.Format("Error, {0}", ex.Message);
                return lic;
            }
        }
        
        /// <summary>
        /// Posts the given ValidLic to the serverchangeover endpoint and returns the server's
        /// reply, saving new licence text the same way ServerLic does. Only this call sets a
        /// 60-second timeout. A timeout or any other exception becomes an "Error, ..." Message with
        /// an empty Lic.
        /// </summary>
        public static async Task<ValidLic> ServerChangeOver(ValidLic validLic)
        {
            try
            {
                var serverLic = new ValidLic();
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(licEndPoint);
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.Timeout = TimeSpan.FromSeconds(60);

                    var content = new StringContent(JsonConvert.SerializeObject(validLic), Encoding.UTF8, "application/json");
                    var response = await client.PostAsync("api/licence/serverchangeover/", content);
                    if (response.IsSuccessStatusCode)
                    {
                        var data = await response.Content.ReadAsStringAsync();
                        serverLic = JsonConvert.DeserializeObject<ValidLic>(data);
                    }
                }

                if (!string.IsNullOrEmpty(serverLic.Lic) && serverLic.Lic.Contains("</License>") && serverLic.Lic != validLic.Lic)
                {
                    SaveLicence(serverLic.Lic);
                }
                return serverLic;
            }
            catch (Exception ex)
            {
                var lic = new ValidLic();
                lic.Lic = "";
                lic.Message = string.Format("Error, {0}", ex.Message);
                return lic;
            }
        }

        /// <summary>
        /// Public entry point to the internal EmailValidation check.
        /// </summary>
        public static bool IsValidEmail(string email)
        {
            return EmailValidation.IsValidEmail(email);
        }

        /// <summary>
        /// True for any string that Guid.TryParse accepts; null or empty input gives false.
        /// </summary>
        public static bool IsValidGUID(string guid)
        {
            Guid g;
            var validGuid = Guid.TryParse(guid, out g);
            return validGuid;
        }

        /// <summary>
        /// Queries WMI Win32_ComputerSystem and returns true on the first row whose manufacturer or
        /// model matches one of three virtual-machine patterns. The manufacturer is lowercased
        /// before comparing, but the third test needs the model to match exactly, including case.
        /// WMI failures are not caught here; they reach the caller, and ServerLic's catch turns
        /// them into an error message.
        /// </summary>
        public static bool IsVirtual()
        {
            using (var searcher = new ManagementObjectSearcher("Select * from Win32_ComputerSystem"))
            {
                using (var items = searcher.Get())
                {
                    foreach (var item in items)
                    {
                        var manufacturer = item["Manufacturer"].ToString().ToLower();
                        if ((
                                (manufacturer == "microsoft corporation" && item["Model"].ToString().ToUpperInvariant().Contains("VIRTUAL"))
                                || manufacturer.Contains("vmware")
                                || item["Model"].ToString() == "VirtualBox"
                            ))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Posts the email and SKU to resendtoken and returns the server's Message. The preset
        /// Message is returned when the status is not a success, and an exception adds its own
        /// message to the same text.
        /// </summary>
        public static async Task<string> ResendToken(string email)
        {
            try
            {
                var resendEmail = new ResendToken()
                {
                    Email = email,
                    ProductSku = LanneNexProVersion.ProductSku,
                    Message = "Token could not be sent, please contact support."
                };

                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(licEndPoint);
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var content = new StringContent(JsonConvert.SerializeObject(resendEmail), Encoding.UTF8, "application/json");
                    var response = await client.PostAsync("api/licence/resendtoken/", content);
                    if (response.IsSuccessStatusCode)
                    {
                        var data = await response.Content.ReadAsStringAsync();
                        resendEmail = JsonConvert.DeserializeObject<ResendToken>(data);
                    }
                }

                return resendEmail.Message;
            }
            catch (Exception ex)
            {
                return string.Format("Token could not be sent, please contact support. {0}", ex.Message);
            }
        }
        
        /// <summary>
        /// Same request-and-fallback pattern as ResendToken, posting to resetpcid.
        /// </summary>
        public static async Task<string> ResetPcId(string email)
        {
            try
            {
                var resetPcId = new ResetPcId()
                {
                    Email = email,
                    ProductSku = LanneNexProVersion.ProductSku,
                    Message = "PC Id could not be reset, please contact support."
                };

                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(licEndPoint);
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var content = new StringContent(JsonConvert.SerializeObject(resetPcId), Encoding.UTF8, "application/json");
                    var response = await client.PostAsync("api/licence/resetpcid/", content);
                    if (response.IsSuccessStatusCode)
                    {
                        var data = await response.Content.ReadAsStringAsync();
                        resetPcId = JsonConvert.DeserializeObject<ResetPcId>(data);
                    }
                }

                return resetPcId.Message;
            }
            catch (Exception ex)
            {
                return string.Format("PC Id could not be reset, please contact support. {0}", ex.Message);
            }
        }
        
        /// <summary>
        /// Same request-and-fallback pattern, posting to requesttrial. The email is sent exactly as
        /// given, without any check here.
        /// </summary>
        public static async Task<string> RequestTrial(string email)
        {
            try
            {
                var requestTrial = new RequestTrial()
                {
                    Email = email,
                    ProductSku = LanneNexProVersion.ProductSku,
                    Message = "Request trial failed, please contact support."
                };

                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(licEndPoint);
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var content = new StringContent(JsonConvert.SerializeObject(requestTrial), Encoding.UTF8, "application/json");
                    var response = await client.PostAsync("api/licence/requesttrial/", content);
                    if (response.IsSuccessStatusCode)
                    {
                        var data = await response.Content.ReadAsStringAsync();
                        requestTrial = JsonConvert.DeserializeObject<RequestTrial>(data);
                    }
                }

                return requestTrial.Message;
            }
            catch (Exception ex)
            {
                return string.Format("Request trial failed, please contact support. {0}", ex.Message);
            }
        }

        /// <summary>
        /// Posts the token to registertoken and returns the server's Message. On a success status,
        /// any returned Lic containing a closing License tag is saved as the licence file.
        /// </summary>
        public static async Task<string> RegisterToken(string token)
        {
            // Created before the try so the catch can overwrite its Message. On a non-success
            // status the preset Message is returned unchanged.
            var registerToken = new RegisterToken()
            {
                Token = token,
                Message = "Register token failed, please contact support."
            };
            try
            {
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(licEndPoint);
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    var content = new StringContent(JsonConvert.SerializeObject(registerToken), Encoding.UTF8, "application/json");
                    var response = await client.PostAsync("api/licence/registertoken/", content);
                    if (response.IsSuccessStatusCode)
                    {
                        var data = await response.Content.ReadAsStringAsync();
                        registerToken = JsonConvert.DeserializeObject<RegisterToken>(data);
                        if (!string.IsNullOrEmpty(registerToken.Lic) && registerToken.Lic.Contains("</License>"))
                        {
                            SaveLicence(registerToken.Lic);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                registerToken.Message = string.Format("Register token failed, please contact support. {0}", ex.Message);
            }

            return registerToken.Message;
        }

        /// <summary>
        /// Overwrites {AppDataPath}/{ProductSku}.lic as UTF-8, creating the folder first if needed;
        /// this path must match the one ValidLic and ServerLic read. Exceptions are not caught here
        /// and reach the catch of the calling method.
        /// </summary>
        static void SaveLicence(string lic)
        {
            var path = LanneNexProVersion.AppDataPath;
            var filePath = Path.Combine(path, string.Format("{0}.lic", LanneNexProVersion.ProductSku));
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            File.WriteAllText(filePath, lic, Encoding.UTF8);
        }
    }
}
