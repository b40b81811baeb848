// Stand-in for Portable.Licensing (not served here): the validation chain and its failures.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Portable.Licensing.Validation
{
    public interface IValidationFailure
    {
        string Message { get; set; }
        string HowToResolve { get; set; }
    }

    public class GeneralValidationFailure : IValidationFailure
    {
        public string Message { get; set; }
        public string HowToResolve { get; set; }
    }

    // The checks run in the order they were added; When limits the check added just before it.
    public class ValidationChain
    {
        private class Check
        {
            public Predicate<License> Holds, When;
            public IValidationFailure Failure;
        }

        private readonly License license;
        private readonly List<Check> checks = new List<Check>();

        internal ValidationChain(License license) { this.license = license; }

        public ValidationChain And() { return this; }

        public ValidationChain When(Predicate<License> predicate)
        {
            checks.Last().When = predicate;
            return this;
        }

        public ValidationChain AssertThat(Predicate<License> predicate, IValidationFailure failure)
        {
            checks.Add(new Check { Holds = predicate, Failure = failure });
            return this;
        }

        public ValidationChain ExpirationDate()
        {
            return AssertThat(lic => lic.Expiration > DateTime.Now, new GeneralValidationFailure
            {
                Message = "Licensing for this product has expired!",
                HowToResolve = "Your license is expired. Please contact your distributor/vendor to renew the license."
            });
        }

        // No key pair exists for this stand-in, so no signature is ever accepted.
        public ValidationChain Signature(string publicKey)
        {
            // The publicKey argument is ignored here, while Portable.Licensing verifies the
            // licence's signature against that key.
            return AssertThat(lic => false, new GeneralValidationFailure
            {
                Message = "License signature validation error!",
                HowToResolve = "The license signature and data does not match. This usually happens when a license file is corrupted or has been altered."
            });
        }

        public IEnumerable<IValidationFailure> AssertValidLicense()
        {
            // A check whose failure object is null yields null here, while Portable.Licensing
            // yields a general failure in its place.
            return checks.Where(c => (c.When == null || c.When(license)) && !c.Holds(license)).Select(c => c.Failure);
        }
    }
}
