<?xml version="1.0" encoding="utf-8"?>
<!-- Check run by the modeler's Check menu on each workflow: reports a workflow without a Start activity. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" />
  <xsl:template match="/Workflow">
    <xsl:choose>
      <xsl:when test="Activities/Activity[@Type='START']">Workflow <xsl:value-of select="@Name" />: it has a Start activity.</xsl:when>
      <xsl:otherwise>Workflow <xsl:value-of select="@Name" />: no Start activity.</xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
