using UnityEngine;

namespace Tortanix.Scripts.Models.Games.Cowboy
{
}
