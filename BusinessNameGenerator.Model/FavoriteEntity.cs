using System;
using Newtonsoft.Json;
using SQLite;

namespace BusinessNameGenerator.Model
{
    /// <summary>
    /// A stored favourite: one table row. The styled name is kept as the JSON of its ValueModel,
    /// which is how the repository finds a favourite by value.
    /// </summary>
    public class FavoriteEntity
    {
        [PrimaryKey]
        public Guid Id { get; set; }

        public DateTime Date { get; set; }

        public string SerializedValue { get; set; }

        /// <summary>
        /// No column: every read gives a new copy built from SerializedValue.
        /// </summary>
        [Ignore]
        public ValueModel Value
        {
            get => JsonConvert.DeserializeObject<ValueModel>(SerializedValue);
            set => SerializedValue = JsonConvert.SerializeObject(value);
        }

        public FavoriteEntity()
        {
        }

        public FavoriteEntity(ResultModel result)
        {
            Id = Guid.NewGuid();
            Date = DateTime.Now;
            Value = result.Value;
        }
    }
}
