/*
 * Results list entry that holds no name data, only its own identity.
 */
using System;

namespace BusinessNameGenerator.Model
{
    public class ResultAdModel : BaseResultModel
    {
        public Guid Uuid { get; set; }

        public ResultAdModel()
        {
            // Each instance gets a fresh Guid, so no two ad entries compare equal by Uuid.
            Uuid = Guid.NewGuid();
        }
    }
}
