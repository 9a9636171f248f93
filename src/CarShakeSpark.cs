using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On collision it plays sparks and a crash sound. Hits hard enough also dent the deformable meshes
/// within damageRadius of each contact.
/// </summary>
public class CarShakeSpark : MonoBehaviour
{
    private struct originalMeshVerts
    {
        public Vector3[] meshVerts;
    }
    [Header("开启车辆变形效果")]
    public bool isDeformable;
    public MeshFilter[] deformableMeshFilters;

    private Vector3[] colliderVerts;
    private originalMeshVerts[] originalMeshData;

    public GameObject contactSparkle;
    private Vector3 localVector;
    private GameObject allContactParticles;

    [Header("开启车辆坏损效果")]
    public bool useDamage = true;

    [Header("开启碰撞声音")]
    public bool isCrashPlayAudio = true;
    /// <summary>
    /// "DefaultCarImpact1" is listed twice, so it plays twice as often as the others.
    /// </summary>
    string[] shakeAudio = { "DefaultCarImpact1", "DefaultCarImpact2", "DefaultCarImpact3", "DefaultCarImpact1" };
    public float randomizeVertices = 1.0f;
    public float damageRadius = 0.5f;
    public float maximumDamage = 0.5f;
    private float minimumVertDistanceForDamagedMesh = 0.002f;
    private float minimumCollisionForce = 5.0f;
    public float damageMultiplier = 1.0f;
    public int maximumContactSparkle = 5;
    private List<ParticleSystem> contactSparkeList = new List<ParticleSystem>();

    private Quaternion rot = Quaternion.identity;
    [HideInInspector]
    public bool sleep = true;

    void Start()
    {
        //创建一个空物体来装
        allContactParticles = new GameObject(gameObject.name + "All Contact Particles");
        allContactParticles.transform.SetParent(this.transform);
        allContactParticles.transform.localPosition = Vector3.zero;
        allContactParticles.transform.localRotation = Quaternion.identity;
        if (contactSparkle)
        {
            // Builds a fixed pool of maximumContactSparkle particle systems up front so collisions
            // never instantiate.
            for (int i = 0; i < maximumContactSparkle; i++)
            {

                GameObject CollisionFx = Instantiate(contactSparkle, this.transform.position, Quaternion.identity);
                CollisionFx.transform.SetParent(allContactParticles.transform);
                contactSparkeList.Add(CollisionFx.GetComponent<ParticleSystem>());
                CollisionFx.GetComponent<ParticleSystem>().enableEmission = false;
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (useDamage)
        {
            CollisionParticles(collision.contacts[0].point);
            PlayCrashAudio();
            Vector3 relativeVelocity = collision.relativeVelocity;
            // Velocity is scaled down by how aligned the contact normal is with the car's up axis.
            // Hitting the ground head-on gives a factor of 0, so landing never dents.
            relativeVelocity *= (1 - Mathf.Abs(Vector3.Dot(transform.up, collision.contacts[0].normal)));

            float cos = Mathf.Abs(Vector3.Dot(collision.contacts[0].normal, relativeVelocity.normalized));

            // For example, a relative speed of 10 with a cos of 0.6 gives 6, which passes the
            // threshold of 5.
            if (relativeVelocity.magnitude * cos >= minimumCollisionForce)
            {
                sleep = false;
                localVector = this.transform.InverseTransformDirection(relativeVelocity) * (damageMultiplier / 50);


                if (isDeformable)
                {
                    if (deformableMeshFilters.Length == 0)
                        Debug.LogError("还未添加损害变形模型!!!");
                    // Original vertices are captured lazily on the first damaging hit. Accessing
                    // .mesh makes per-instance copies, so shared meshes are not changed.
                    if (originalMeshData == null)
                        LoadOriginalMeshData();
                    for (int i = 0; i < deformableMeshFilters.Length; i++)
                    {
                        DeformMesh(deformableMeshFilters[i].mesh, originalMeshData[i].meshVerts, collision, cos, deformableMeshFilters[i].transform, rot);
                    }


                }
            }
        }

    }

    /// <summary>
    /// 播放碰撞撞车的声音
    /// </summary>
    void PlayCrashAudio()
    {
        if (isCrashPlayAudio)
        {
            MasterAudio.PlaySound(shakeAudio[UnityEngine.Random.Range(0, shakeAudio.Length)]);
        }
    }


    /// <summary>
    /// Each vertex within damageRadius moves by localVector scaled linearly from 1 at the contact
    /// to 0 at the radius, plus a small random jitter. The total offset from the original is capped
    /// at maximumDamage.
    /// </summary>
    void DeformMesh(Mesh mesh, Vector3[] originalMesh, Collision collision, float cos, Transform meshTransform, Quaternion rot)
    {
        Vector3[] vertices = mesh.vertices;

        foreach (ContactPoint contact in collision.contacts)
        {
            Vector3 point = meshTransform.InverseTransformPoint(contact.point);

            for (int i = 0; i < vertices.Length; i++)
            {
                Vector3 distanceToVerticePoint = point - vertices[i];

                if (distanceToVerticePoint.magnitude < damageRadius)
                {
                    // For example, a vertex 0.25 from the contact with radius 0.5 gets half of
                    // localVector*cos.
                    vertices[i] += rot * (localVector * (damageRadius - (point - vertices[i]).magnitude) / damageRadius * cos + UnityEngine.Random.onUnitSphere * (randomizeVertices / 500));

                    if (maximumDamage > 0)
                    {
                        if ((vertices[i] - originalMesh[i]).magnitude > maximumDamage)
                        {
                            vertices[i] = originalMesh[i] + (vertices[i] - originalMesh[i]).normalized * maximumDamage;
                        }

                    }
                }
            }
        }
        mesh.vertices = vertices;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }

    /// <summary>
    /// Plays the first pool entry that is not already playing at the contact point.
    /// </summary>
    void CollisionParticles(Vector3 contactPoint)
    {
        for (int i = 0; i < contactSparkeList.Count; i++)
        {
            if (contactSparkeList[i].isPlaying)
            {
                continue;
            }

            contactSparkeList[i].transform.position = contactPoint;
            contactSparkeList[i].enableEmission = true;
            contactSparkeList[i].Play();
            return;

        }

    }

    void LoadOriginalMeshData()
    {
        originalMeshData = new originalMeshVerts[deformableMeshFilters.Length];

        for (int i = 0; i < deformableMeshFilters.Length; i++)
        {
            originalMeshData[i].meshVerts = deformableMeshFilters[i].mesh.vertices;
        }
    }
}
