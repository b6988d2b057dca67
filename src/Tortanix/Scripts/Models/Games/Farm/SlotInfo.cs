using UnityEngine;

namespace Tortanix.Scripts.Models.Games.Farm
{
}
