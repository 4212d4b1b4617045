/*
 * Builder fills one AdRequest through chained setters that each return the builder; TestDevices
 * starts empty and keeps duplicates in order.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The targeting sent with an ad load, built once through <see cref="Builder"/>.
    /// </summary>
    public class AdRequest
    {
        public Gender Gender { get; private set; }
        public bool TagForChildDirectedTreatment { get; private set; }
        public List<string> TestDevices { get; private set; }

        public class Builder
        {
            private readonly AdRequest request = new AdRequest { TestDevices = new List<string>() };

            public Builder SetGender(Gender gender)
            {
                request.Gender = gender;
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                request.TagForChildDirectedTreatment = tagForChildDirectedTreatment;
                return this;
            }

            public Builder AddTestDevice(string deviceId)
            {
                request.TestDevices.Add(deviceId);
                return this;
            }

            public AdRequest Build()
            {
                // Each Build returns the same object, so a setter called after Build still changes
                // the request already handed out.
                return request;
            }
        }
    }
}
