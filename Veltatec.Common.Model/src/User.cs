/*
 * Plain user record: CreatedOn and LastSeenOn are non-nullable longs, so a new instance holds 0 in
 * both; IsMale is bool?, while IsActive starts false.
 */
namespace Veltatec.Common.Model
{
	public class User
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public string Email { get; set; }

		public bool? IsMale { get; set; }

		public bool IsActive { get; set; }

		public string Country { get; set; }

		public string Phone { get; set; }

		public long CreatedOn { get; set; }

		public long LastSeenOn { get; set; }
	}
}
