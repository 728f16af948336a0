using UnityEngine;

// Keeps the last maxMarks skidmark sections in a ring and draws them as one mesh
[System.Serializable]
public class Skidmarks : MonoBehaviour
{

    public Skidmarks()
    {
        maxMarks = 1024;
        markWidth = 0.275f;
        groundOffset = 0.02f;
    }

    public virtual void Start()
    {
        skidmarks = new markSection[maxMarks];
        for (int i = 0; i < maxMarks; i++)
        {
            skidmarks[i] = new markSection();
        } // for
        marksMesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
    }

    /// <summary>
    /// Adds a section at pos and returns its index; lastIndex is the section it joins, or -1 to
    /// start a new strip. Nothing is added for an intensity of 0 or less.
    /// </summary>
    public virtual int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, int lastIndex)
    {
        if (intensity > 1)
        {
            intensity = 1;
        } // if
        if (intensity <= 0)
        {
            return -1;
        } // if
        int index = numMarks % maxMarks;
        markSection curr = skidmarks[index];
        curr.pos = pos + normal * groundOffset;
        curr.normal = normal;
        curr.intensity = intensity;
        curr.lastIndex = lastIndex;
        if (lastIndex != -1)
        {
            markSection last = skidmarks[lastIndex];
            Vector3 xDir = Vector3.Cross(curr.pos - last.pos, normal).normalized;
            curr.posl = curr.pos + xDir * markWidth * 0.5f;
            curr.posr = curr.pos - xDir * markWidth * 0.5f;
            curr.tangent = new Vector4(xDir.x, xDir.y, xDir.z, 1);
            // The first section of a strip has no direction of its own, so it takes the second's.
            if (last.lastIndex == -1)
            {
                last.tangent = curr.tangent;
                last.posl = last.pos + xDir * markWidth * 0.5f;
                last.posr = last.pos - xDir * markWidth * 0.5f;
            } // if
        } // if
        numMarks++;
        updated = true;
        return index;
    }

    /// <summary>
    /// Rebuilds the mesh after a mark was added: a quad from each joined section's previous edges
    /// to its own.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (!updated)
        {
            return;
        } // if
        updated = false;
        int count = 0;
        for (int i = 0; i < numMarks && i < maxMarks; i++)
        {
            if (skidmarks[i].lastIndex != -1)
            {
                count++;
            } // if
        } // for
        Vector3[] vertices = new Vector3[count * 4];
        Vector3[] normals = new Vector3[count * 4];
        Vector4[] tangents = new Vector4[count * 4];
        Color[] colors = new Color[count * 4];
        Vector2[] uvs = new Vector2[count * 4];
        int[] triangles = new int[count * 6];
        int segment = 0;
        for (int i = 0; i < numMarks && i < maxMarks; i++)
        {
            markSection curr = skidmarks[i];
            if (curr.lastIndex == -1)
            {
                continue;
            } // if
            markSection last = skidmarks[curr.lastIndex];
            int v = segment * 4;
            vertices[v] = last.posl;
            vertices[v + 1] = last.posr;
            vertices[v + 2] = curr.posl;
            vertices[v + 3] = curr.posr;
            normals[v] = normals[v + 1] = last.normal;
            normals[v + 2] = normals[v + 3] = curr.normal;
            tangents[v] = tangents[v + 1] = last.tangent;
            tangents[v + 2] = tangents[v + 3] = curr.tangent;
            colors[v] = colors[v + 1] = new Color(0, 0, 0, last.intensity);
            colors[v + 2] = colors[v + 3] = new Color(0, 0, 0, curr.intensity);
            uvs[v] = new Vector2(0, 0);
            uvs[v + 1] = new Vector2(1, 0);
            uvs[v + 2] = new Vector2(0, 1);
            uvs[v + 3] = new Vector2(1, 1);
            int t = segment * 6;
            triangles[t] = v;
            triangles[t + 1] = v + 2;
            triangles[t + 2] = v + 1;
            triangles[t + 3] = v + 2;
            triangles[t + 4] = v + 3;
            triangles[t + 5] = v + 1;
            segment++;
        } // for
        marksMesh.Clear();
        marksMesh.vertices = vertices;
        marksMesh.normals = normals;
        marksMesh.tangents = tangents;
        marksMesh.colors = colors;
        marksMesh.uv = uvs;
        marksMesh.triangles = triangles;
    }

    public int maxMarks;

    public float markWidth;

    public float groundOffset;

    private markSection[] skidmarks;

    private int numMarks;

    private bool updated;

    private Mesh marksMesh;
} // class Skidmarks
