// Replacement of the Lexic name generator asset: each call hands on to the Bogus package for a freshly generated person's name.
using Bogus;
using UnityEngine;

namespace Lexic
{
    public class NameGenerator : MonoBehaviour
    {
        private readonly Faker _faker = new Faker();

        public string GetNextRandomName()
        {
            return _faker.Name.FullName();
        }
    }
}
