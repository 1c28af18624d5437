<?xml version="1.0" encoding="utf-8"?>
<!-- 公共树：根节点为 AhuiTree 或 ValmeraTree，Leaf 可以嵌套。
     点击有 Value 的节点时调用页面自己的 TreeClick(Value, 节点)；有下级的节点同时展开或收起下级；Display="None" 的下级开始时收起。
     Title 的 Click="Yes" 时，点击标题调用 TreeClick('', 标题)。 -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="no" />
  <xsl:template match="/AhuiTree | /ValmeraTree">
    <script type="text/javascript">
      function PublicTree_Click(obj, strValue, bHaveValue) {
        var children = obj.parentNode.querySelector('div');
        if (children) children.style.display = (children.style.display == 'none') ? '' : 'none';
        var links = document.querySelectorAll('.PublicTree a');
        for (var i = 0; i &lt; links.length; i++) links[i].style.fontWeight = '';
        obj.style.fontWeight = 'bold';
        if (bHaveValue &amp;&amp; typeof TreeClick == 'function') TreeClick(strValue, obj);
      }
    </script>
    <div class="PublicTree" style="font-size:12px;line-height:20px;">
      <xsl:apply-templates select="Title" />
      <div>
        <xsl:if test="@Display='None'"><xsl:attribute name="style">display:none</xsl:attribute></xsl:if>
        <xsl:apply-templates select="Leaf"><xsl:with-param name="ImageSrc" select="@ImageSrc" /></xsl:apply-templates>
      </div>
    </div>
  </xsl:template>
  <xsl:template match="Title">
    <div style="font-weight:bold;white-space:nowrap;">
      <xsl:choose>
        <xsl:when test="@Click='Yes'"><a href="javascript:void(0)" onclick="PublicTree_Click(this, '', true)"><xsl:value-of select="." /></a></xsl:when>
        <xsl:otherwise><xsl:value-of select="." /></xsl:otherwise>
      </xsl:choose>
    </div>
  </xsl:template>
  <xsl:template match="Leaf">
    <xsl:param name="ImageSrc" />
    <div style="padding-left:14px;white-space:nowrap;">
      <img style="vertical-align:middle;border:0;" alt="">
        <xsl:attribute name="src"><xsl:value-of select="$ImageSrc" /><xsl:choose><xsl:when test="@FolderICO"><xsl:value-of select="@FolderICO" /></xsl:when><xsl:otherwise>Close.gif</xsl:otherwise></xsl:choose></xsl:attribute>
      </img>
      <a href="javascript:void(0)">
        <xsl:attribute name="onclick">PublicTree_Click(this, '<xsl:value-of select="@Value" />', <xsl:value-of select="boolean(@Value)" />)</xsl:attribute>
        <xsl:value-of select="@TextValue" />
      </a>
      <xsl:if test="Leaf">
        <div>
          <xsl:if test="@Display='None'"><xsl:attribute name="style">display:none</xsl:attribute></xsl:if>
          <xsl:apply-templates select="Leaf"><xsl:with-param name="ImageSrc" select="$ImageSrc" /></xsl:apply-templates>
        </div>
      </xsl:if>
    </div>
  </xsl:template>
</xsl:stylesheet>
