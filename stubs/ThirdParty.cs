// Stand-ins for TextMeshPro, Cinemachine, Zibra Liquids and Zibra Smoke & Fire, which no registry
// serves: only the members that the game's scripts call. The liquid stand-in is kept to particle
// counts; the smoke and fire stand-in keeps the values the scripts set.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : Graphic
    {
        public string text = "";
        public float fontSize = 36f;
    }
}

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public int m_Priority = 10;
        public int Priority { get => m_Priority; set => m_Priority = value; }
    }
}

namespace com.zibra.liquid.Manipulators
{
    /// <summary>Each frame while active creates VolumePerSimTime x 1000 particles, fractions carried over.</summary>
    public class ZibraLiquidEmitter : MonoBehaviour
    {
        float carried;
        public float VolumePerSimTime;
        public int CreatedParticlesTotal { get; private set; }

        void FixedUpdate()
        {
            carried += VolumePerSimTime * 1000f;
            int created = (int)carried;
            carried -= created;
            CreatedParticlesTotal += created;
        }
    }

    /// <summary>
    /// Each frame while active deletes DeletePercentage of its liquid's live particles; a liquid is
    /// the emitters and voids under one parent object.
    /// </summary>
    public class ZibraLiquidVoid : MonoBehaviour
    {
        public float DeletePercentage;
        public int DeletedParticleCountTotal { get; private set; }

        void FixedUpdate()
        {
            var liquid = Engine.Objects.Where(o => o.transform.parent == transform.parent).ToList();
            int live = liquid.Sum(o => o.GetComponents<ZibraLiquidEmitter>().Sum(e => e.CreatedParticlesTotal))
                - liquid.Sum(o => o.GetComponents<ZibraLiquidVoid>().Sum(v => v.DeletedParticleCountTotal));
            DeletedParticleCountTotal += (int)(DeletePercentage * live);
        }
    }
}

namespace com.zibra.liquid.DataStructures
{
    public class ZibraLiquidMaterialParameters : MonoBehaviour
    {
        public Color Color;
    }

    public class ZibraLiquidSolverParameters : MonoBehaviour
    {
        public float MaximumVelocity = 3f;
    }
}

namespace com.zibra.smoke_and_fire
{
    // The scripts import this namespace; nothing in it is called.
    internal static class SmokeAndFire { }
}

namespace com.zibra.smoke_and_fire.Manipulators
{
    public class ZibraSmokeAndFireEmitter : MonoBehaviour
    {
        public float SmokeDensity;
        public float EmitterTemperature;
        public float EmitterFuel;
    }

    public class ZibraSmokeAndFireVoid : MonoBehaviour
    {
        public float ColorDecay;
        public float VelocityDecay;
        public float Pressure;
    }
}

namespace com.zibra.common.SDFObjects
{
    public class SDFObject : MonoBehaviour
    {
        public bool InvertSDF;
    }
}
